/*
 * Carries the paging values and a nullable status id to
 * IProcessingService.GetProcessingItemsAsync.
 */
namespace Brimetia.Models.Processing;

public class ProcessingSearchRequest
{
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public Guid? ProcessingStatusId { get; set; }
}
