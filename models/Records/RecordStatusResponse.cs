/*
 * Holds the id and name of one record status, as GetRecordStatusTypesAsync lists them.
 */
namespace Brimetia.Models.Records;

public class RecordStatusResponse
{
    public Guid RecordStatusId { get; set; }
    public string? Name { get; set; }
}
