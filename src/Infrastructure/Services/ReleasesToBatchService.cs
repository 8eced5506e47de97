/*
 * Fetches the releases-to-batch data and asks the server to generate picklists for one picklist
 * configuration, returning the ids it sends back. Neither method returns null: the data falls back
 * to a new empty object and the id list falls back to empty.
 */
using Brimetia.Models.Shared;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class ReleasesToBatchService(HttpClient httpClient) : IReleasesToBatchService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<ReleasesToBatchData> GetReleasesToBatchAsync()
    {
        var response = await _httpClient.GetAsync("releasesToBatch");

        // The body is read whatever the status code is. A JSON null becomes a new
        // ReleasesToBatchData, so callers never receive null.
        var releasesToBatchResponse = await response.Content.ReadFromJsonAsync<ReleasesToBatchData>();

        return releasesToBatchResponse ?? new ReleasesToBatchData();
    }

    public async Task<List<Guid>> GenerateReleasesToBatchPicklistsAsync(Guid picklistConfigurationId)
    {
        // A bare Guid serializes to a JSON string, so the body is just the quoted id.
        var requestString = new StringContent(JsonSerializer.Serialize(picklistConfigurationId), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("picklist/picklist/", requestString);
        
        // A non-200 reply and a JSON null body both give an empty list.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<List<Guid>>() ?? [] : [];
    }

}
