/*
 * Carries the paging values and free search text to IRecordService.GetRecordsAsync.
 */
namespace Brimetia.Models.Records;

public class RecordSearchRequest
{
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public string? SearchText { get; set; }
}
