/*
 * Defines the record-release calls: the list of release statuses, and a paged search of release
 * summaries driven by a RecordReleaseSearchRequest.
 */
using Brimetia.Models.Records;
using Brimetia.Models.Shared;

namespace Brimetia.Client.Infrastructure.Services;

public interface IRecordReleaseService
{
    Task<IEnumerable<ReleaseStatusResponse>> GetReleaseStatusesAsync();
    Task<PagedResponse<List<RecordReleaseSummaryResponse>>> SearchRecordReleasesPagedAsync(RecordReleaseSearchRequest request);
}
