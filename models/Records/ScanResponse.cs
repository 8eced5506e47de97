/*
 * Holds one scan of a record, with its location and time, as GetRecordScansAsync lists them.
 */
namespace Brimetia.Models.Records;

public class ScanResponse
{
    public Guid ScanId { get; set; }
    public string? Location { get; set; }
    public DateTimeOffset ScannedDate { get; set; }
}
