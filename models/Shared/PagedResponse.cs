/*
 * Wraps one page of results. The service interfaces use a list of rows for T, with the page
 * number, page size and TotalRecords beside it.
 */
namespace Brimetia.Models.Shared;

public class PagedResponse<T>
{
    public T? Data { get; set; }
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public int TotalRecords { get; set; }
}
