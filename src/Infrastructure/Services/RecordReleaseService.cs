/*
 * Calls the record-release endpoints: it fetches the release status types sorted by name and posts
 * a paged search as JSON. The status list is empty on a 204 reply or a JSON null body, and the
 * search returns null unless the reply is 200.
 */
using Brimetia.Models.Records;
using Brimetia.Models.Shared;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class RecordReleaseService : IRecordReleaseService
{
    private readonly HttpClient _httpClient;

    public RecordReleaseService(HttpClient httpClient)
    {
        _httpClient = httpClient;
    }

    public async Task<IEnumerable<ReleaseStatusResponse>> GetReleaseStatusesAsync()
    {
        var response = await _httpClient.GetAsync("record-releases/status-types");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var releaseStatuses = await response.Content.ReadFromJsonAsync<IEnumerable<ReleaseStatusResponse>>();

        // Sorting by Name happens on the client. ToList runs the ordering once, so callers can
        // enumerate the result repeatedly without sorting again.
        return releaseStatuses?.OrderBy(status => status.Name).ToList() ?? [];
    }

    public async Task<PagedResponse<List<RecordReleaseSummaryResponse>>> SearchRecordReleasesPagedAsync(RecordReleaseSearchRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("record-releases/paged-search", requestString);

        // Follows the same rule as the other paged searches: any reply but 200 gives null.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<PagedResponse<List<RecordReleaseSummaryResponse>>>() : null;
    }
}
