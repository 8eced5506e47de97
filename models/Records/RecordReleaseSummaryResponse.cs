/*
 * Holds one row of a record-release search page, naming both the release and its record, with the
 * record's file number and tenant.
 */
namespace Brimetia.Models.Records;

public class RecordReleaseSummaryResponse
{
    public Guid RecordReleaseId { get; set; }
    public Guid RecordId { get; set; }
    public string? FileNumber { get; set; }
    public string? TenantName { get; set; }
    public string? ReleaseStatusName { get; set; }
}
