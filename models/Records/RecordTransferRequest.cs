/*
 * Pairs a record id with a destination record id for IRecordService.TransferRecordAsync.
 */
namespace Brimetia.Models.Records;

public class RecordTransferRequest
{
    public Guid RecordId { get; set; }
    public Guid DestinationRecordId { get; set; }
}
