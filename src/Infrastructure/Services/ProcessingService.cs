/*
 * Calls the processing endpoints through the injected HttpClient: a paged search sent as a JSON
 * POST, and a status list fetched by GET. Relative paths resolve against the client's BaseAddress,
 * and neither method catches network or JSON exceptions.
 */
using Brimetia.Models.Processing;
using Brimetia.Models.Shared;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class ProcessingService(HttpClient httpClient) : IProcessingService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<PagedResponse<List<ProcessingItemResponse>>> GetProcessingItemsAsync(ProcessingSearchRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("processing/paged-search", requestString);

        // Only a 200 reply is parsed into a page. Any other status, including 201 or 204, returns
        // null, so callers must check for null before reading results.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<PagedResponse<List<ProcessingItemResponse>>>() : null;
    }

    public async Task<IEnumerable<ProcessingStatusResponse>> GetProcessingStatusesAsync()
    {
        var response = await _httpClient.GetAsync("processing/statuses");

        // A 204 reply has no body to parse, so it maps to an empty sequence before any JSON read.
        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var processingStatuses = await response.Content.ReadFromJsonAsync<IEnumerable<ProcessingStatusResponse>>();

        return processingStatuses ?? [];
    }
}
