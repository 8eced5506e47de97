/*
 * Defines the processing calls: a paged search of processing items that can carry a status id, and
 * the list of processing statuses.
 */
using Brimetia.Models.Processing;
using Brimetia.Models.Shared;

namespace Brimetia.Client.Infrastructure.Services;

public interface IProcessingService
{
    Task<PagedResponse<List<ProcessingItemResponse>>> GetProcessingItemsAsync(ProcessingSearchRequest request);
    Task<IEnumerable<ProcessingStatusResponse>> GetProcessingStatusesAsync();
}
