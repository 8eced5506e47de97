/*
 * Holds one release of a record with its status name and requested time, for
 * GetRecordReleasesAsync.
 */
namespace Brimetia.Models.Records;

public class RecordReleaseResponse
{
    public Guid RecordReleaseId { get; set; }
    public string? ReleaseStatusName { get; set; }
    public DateTimeOffset RequestedDate { get; set; }
}
