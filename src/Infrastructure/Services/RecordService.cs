/*
 * Calls the record endpoints through the injected HttpClient. It reads record details, scans,
 * releases, picklist history, status types and records to transfer, and it sends receive,
 * hold-removal, file-number, tracking-number, shipping-status and transfer requests. No state is
 * kept besides the client, so calls can come in any order. List reads return an empty collection
 * on a 204 reply or a JSON null body. Single-object reads and the paged search return null unless
 * the reply is 200. Action calls return true only for a 200 reply.
 */
using Brimetia.Models.Picklists;
using Brimetia.Models.Records;
using Brimetia.Models.Shared;
using System.Net;
using System.Net.Http.Json;
using System.Text;
using System.Text.Json;

namespace Brimetia.Client.Infrastructure.Services;

public class RecordService(HttpClient httpClient) : IRecordService
{
    private readonly HttpClient _httpClient = httpClient;

    public async Task<RecordDetailsResponse> GetRecordDetailsAsync(Guid? recordId)
    {
        // The id is written into the path in Guid's default format, 32 hex digits grouped by
        // hyphens.
        var response = await _httpClient.GetAsync($"records/{recordId}");

        // Both a non-200 reply and a JSON null body end as null.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<RecordDetailsResponse>() ?? null : null;
    }

    public async Task<PagedResponse<List<RecordSummaryResponse>>> GetRecordsAsync(RecordSearchRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PostAsync("records/paged-search", requestString);

        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<PagedResponse<List<RecordSummaryResponse>>>() : null;
    }

    /// <summary>
    /// Fetches the records-to-transfer list for one record. Although the return type is nullable,
    /// every path shown yields a list, which is empty on a 204 reply or a JSON null body.
    /// </summary>
    public async Task<List<RecordToTransferResponse>?> GetRecordsToTransferAsync(Guid recordId)
    {
        var response = await _httpClient.GetAsync($"records/{recordId}/records-to-transfer");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var records = await response.Content.ReadFromJsonAsync<List<RecordToTransferResponse>>();

        return records ?? [];
    }

    public async Task<bool> ReceiveRecordAsync(ReceiveRecordRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // The reply body is ignored; only a 200 counts as success, so 201 or 204 would report
        // false.
        var response = await _httpClient.PutAsync("records/receive-record", requestString);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<IEnumerable<ScanResponse>> GetRecordScansAsync(Guid recordId)
    {
        var response = await _httpClient.GetAsync($"records/{recordId}/scans");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }
        var scans = await response.Content.ReadFromJsonAsync<IEnumerable<ScanResponse>>();

        return scans ?? [];
    }

    public async Task<IEnumerable<RecordStatusResponse>> GetRecordStatusTypesAsync()
    {
        var response = await _httpClient.GetAsync("records/status-types");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var recordStatuses = await response.Content.ReadFromJsonAsync<IEnumerable<RecordStatusResponse>>();

        // Sorted by Name on the client, then copied into a list so that enumerating it again does
        // not repeat the sort.
        return recordStatuses?.OrderBy(status => status.Name).ToList() ?? [];
    }

    public async Task<IEnumerable<RecordReleaseResponse>> GetRecordReleasesAsync(Guid recordId)
    {
        var response = await _httpClient.GetAsync($"records/{recordId}/releases");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var releases = await response.Content.ReadFromJsonAsync<IEnumerable<RecordReleaseResponse>>();

        // ToList copies the deserialized sequence into a list. Unlike the status types, releases
        // keep the order the server sent.
        return releases?.ToList() ?? [];
    }
    public async Task<IEnumerable<PicklistHistoryResponse>> GetRecordPickListHistoryAsync(Guid recordId)
    {
        var response = await _httpClient.GetAsync($"records/{recordId}/picklist-history");

        if (response.StatusCode == HttpStatusCode.NoContent)
        {
            return [];
        }

        var picklistHistory = await response.Content.ReadFromJsonAsync<IEnumerable<PicklistHistoryResponse>>();

        return picklistHistory?.ToList() ?? [];
    }

    public async Task<bool> RemoveOnHoldFlagAsync(RemoveOnHoldFlagRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // As with the other bool actions, only a 200 reply returns true.
        var response = await _httpClient.PutAsync("records/remove-on-hold-flag", requestString);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<RecordForUpdateFileNumberResult> UpdateFileNumberAsync(RecordDetailsResponse recordDetails)
    {
        // The whole details object is sent as the body, so every serialized property of
        // recordDetails reaches the server, not just the file number.
        var requestString = new StringContent(JsonSerializer.Serialize(recordDetails), Encoding.UTF8, "application/json");
        var response = await _httpClient.PutAsync("records/update-file-number", requestString);

        // The server replies with a result object. Null means either a non-200 status or a JSON
        // null body.
        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<RecordForUpdateFileNumberResult>() ?? null : null;
    }

    public async Task<bool> UpdateInTrackingNumberAsync(UpdateInTrackingNumberRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        var response = await _httpClient.PutAsync("records/update-in-tracking-number", requestString);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<bool> UpdateRecordReleasesShippingStatusAsync(Guid recordId)
    {
        // Passing null content sends the PUT with no body, leaving the record id in the path as
        // the only input.
        var response = await _httpClient.PutAsync($"records/{recordId}/releases/update-shipping-status", null);

        return response.StatusCode == HttpStatusCode.OK;
    }

    public async Task<RecordTransferResponse> TransferRecordAsync(RecordTransferRequest request)
    {
        var requestString = new StringContent(JsonSerializer.Serialize(request), Encoding.UTF8, "application/json");
        // Transfer uses POST rather than PUT. As with the other reads, the body is parsed only on
        // a 200 reply.
        var response = await _httpClient.PostAsync("records/transfer-record", requestString);

        return response.StatusCode == HttpStatusCode.OK ? await response.Content.ReadFromJsonAsync<RecordTransferResponse>() ?? null : null;
    }
}
