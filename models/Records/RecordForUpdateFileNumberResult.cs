/*
 * Holds the outcome of IRecordService.UpdateFileNumberAsync: an updated flag and an optional
 * message.
 */
namespace Brimetia.Models.Records;

public class RecordForUpdateFileNumberResult
{
    public bool IsUpdated { get; set; }
    public string? Message { get; set; }
}
