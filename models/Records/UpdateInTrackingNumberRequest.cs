/*
 * Carries a record id and its new InTrackingNumber to IRecordService.UpdateInTrackingNumberAsync.
 */
namespace Brimetia.Models.Records;

public class UpdateInTrackingNumberRequest
{
    public Guid RecordId { get; set; }
    public string? InTrackingNumber { get; set; }
}
