/*
 * Holds a record id and a destination record id, as TransferRecordAsync returns them.
 */
namespace Brimetia.Models.Records;

public class RecordTransferResponse
{
    public Guid RecordId { get; set; }
    public Guid DestinationRecordId { get; set; }
}
