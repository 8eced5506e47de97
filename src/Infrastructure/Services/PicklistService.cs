/*
 * Reads one picklist's details from the back-end. It uses the HttpClient that Program registers
 * for this service, which already holds the base address and attaches the user's token.
 */
using Brimetia.Models.Picklists;
using System.Net;
using System.Net.Http.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class PicklistService(HttpClient httpClient) : IPicklistService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<PicklistDetailsResponse> GetPicklistDetailsAsync(Guid picklistId)
    {
        // GetAsync throws only when the request cannot be sent; an error status comes back as a
        // response, which is why the status is checked next.
        var response = await _httpClient.GetAsync($"picklists/{picklistId}");

        // Only a 200 answer is read. Any other status, including 404, returns null.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<PicklistDetailsResponse>() : null;
    }
}
