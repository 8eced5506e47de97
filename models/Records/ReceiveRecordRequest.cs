/*
 * Names the single record that IRecordService.ReceiveRecordAsync acts on.
 */
namespace Brimetia.Models.Records;

public class ReceiveRecordRequest
{
    public Guid RecordId { get; set; }
}
