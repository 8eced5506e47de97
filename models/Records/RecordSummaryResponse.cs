/*
 * Holds one row of a record search page returned by IRecordService.GetRecordsAsync.
 */
namespace Brimetia.Models.Records;

public class RecordSummaryResponse
{
    public Guid RecordId { get; set; }
    public string? FileNumber { get; set; }
    public string? TenantName { get; set; }
    public string? RecordStatusName { get; set; }
}
