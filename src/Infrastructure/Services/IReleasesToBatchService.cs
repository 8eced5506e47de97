/*
 * Defines release batching: reading the count of releases with the picklist configurations, and
 * generating picklists for one configuration id, which returns their ids.
 */
using Brimetia.Models.Shared;

namespace Brimetia.Client.Infrastructure.Services;

public interface IReleasesToBatchService
{
    Task<ReleasesToBatchData> GetReleasesToBatchAsync();
    Task<List<Guid>> GenerateReleasesToBatchPicklistsAsync(Guid picklistConfigurationId);
}
