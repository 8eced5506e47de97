/*
 * Holds one record's full details as GetRecordDetailsAsync returns them, with an int tenant id
 * beside the Guid record id; UpdateFileNumberAsync also takes this whole object as its input.
 */
namespace Brimetia.Models.Records;

public class RecordDetailsResponse
{
    public Guid RecordId { get; set; }
    public int TenantId { get; set; }
    public string? TenantName { get; set; }
    public string? FileNumber { get; set; }
    public string? RecordStatusName { get; set; }
    public bool IsOnHold { get; set; }
    public string? InTrackingNumber { get; set; }
}
