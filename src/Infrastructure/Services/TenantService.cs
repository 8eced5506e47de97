/*
 * Calls the back-end's tenant endpoints through the typed HttpClient from Program. Reads of single
 * objects go through GetOrNullAsync and reads of collections through GetListAsync, so a failed
 * list read looks like an empty list and list callers never get null. Writes are PUTs, and a write
 * counts as done only when the answer is 200. A failed connection or malformed JSON still throws,
 * because status checks cover only answers that arrive.
 */
using Brimetia.Models.Picklists;
using Brimetia.Models.Tenants;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class TenantService(HttpClient httpClient) : ITenantService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<IEnumerable<TenantResponse>> GetTenantsAsync()
    {
        return await GetListAsync<TenantResponse>("tenants");
    }

    /// <summary>
    /// Null covers an unknown tenant as well as any other non-200 answer; the caller cannot tell
    /// which.
    /// </summary>
    public async Task<TenantDetailsResponse?> GetTenantDetailsAsync(int tenantId)
    {
        return await GetOrNullAsync<TenantDetailsResponse>($"tenants/{tenantId}");
    }

    public async Task<bool> UpdateTenantAsync(int tenantId, TenantForUpdateRequest request)
    {
        // JsonSerializer with default options keeps PascalCase property names and writes null
        // members as JSON null. ReadFromJsonAsync, used on reads, applies the case-insensitive
        // camelCase web defaults instead.
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PutAsync($"tenants/{tenantId}", requestString);

        // Only 200 counts as success, so a 204 or 201 answer reports false, and so does an error
        // status, without throwing.
        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<IEnumerable<ContactResponse>> GetTenantContactsAsync(int tenantId)
    {
        return await GetListAsync<ContactResponse>($"tenants/{tenantId}/contacts");
    }

    public async Task<bool> SetPrimaryContactAsync(int tenantId, Guid contactId)
    {
        // The ids travel in the route, so this PUT carries no content.
        var response = await _httpClient.PutAsync($"tenants/{tenantId}/contacts/{contactId}/primary", null);

        // The same 200-only rule as UpdateTenantAsync.
        return response.StatusCode == HttpStatusCode.OK;
    }

    /// <summary>
    /// An unknown tenant gives an empty list, the same as a tenant without picklists.
    /// </summary>
    public async Task<IEnumerable<PicklistDetailsResponse>> GetTenantPicklistsAsync(int tenantId)
    {
        return await GetListAsync<PicklistDetailsResponse>($"tenants/{tenantId}/picklists");
    }

    /// <summary>
    /// Null both when the tenant has no owner and when the tenant is unknown.
    /// </summary>
    public async Task<ContactResponse?> GetTenantOwnerAsync(int tenantId)
    {
        return await GetOrNullAsync<ContactResponse>($"tenants/{tenantId}/owner");
    }

    /// <summary>
    /// Both ids go in the route; null whenever this pair does not answer 200.
    /// </summary>
    public async Task<TenantShippingCarrierResponse?> GetTenantShippingCarrierAsync(int tenantId, Guid shippingCarrierId)
    {
        return await GetOrNullAsync<TenantShippingCarrierResponse>($"tenants/{tenantId}/shipping-carriers/{shippingCarrierId}");
    }

    /// <summary>
    /// Only a 200 answer is read. Any other status, including 404, returns null.
    /// </summary>
    private async Task<T?> GetOrNullAsync<T>(string path)
    {
        // The status is checked because GetAsync does not throw on 404 or 500, only when no
        // response arrives.
        var response = await _httpClient.GetAsync(path);

        // For the reference types used here, default is null. A 200 whose body is the JSON literal
        // null also gives null.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<T>() : default;
    }

    /// <summary>
    /// A 204 answer, any other answer but 200, and a JSON null body all give an empty list.
    /// </summary>
    private async Task<IEnumerable<T>> GetListAsync<T>(string path)
    {
        var response = await _httpClient.GetAsync(path);

        // Returning here skips the body, so the empty content of a 204 never reaches
        // ReadFromJsonAsync, which would throw on it.
        if (response.StatusCode != HttpStatusCode.OK)
        {
            return [];
        }

        // A 200 body that is not a JSON array, such as a single object, throws JsonException
        // rather than giving an empty list.
        var items = await response.Content.ReadFromJsonAsync<List<T>>();

        return items ?? [];
    }
}
