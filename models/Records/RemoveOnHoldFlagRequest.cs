/*
 * Names the single record that IRecordService.RemoveOnHoldFlagAsync acts on.
 */
namespace Brimetia.Models.Records;

public class RemoveOnHoldFlagRequest
{
    public Guid RecordId { get; set; }
}
