/*
 * Holds the id and name of one release status, as GetReleaseStatusesAsync lists them.
 */
namespace Brimetia.Models.Records;

public class ReleaseStatusResponse
{
    public Guid ReleaseStatusId { get; set; }
    public string? Name { get; set; }
}
