/*
 * Holds the id and file number of a record listed by GetRecordsToTransferAsync.
 */
namespace Brimetia.Models.Records;

public class RecordToTransferResponse
{
    public Guid RecordId { get; set; }
    public string? FileNumber { get; set; }
}
