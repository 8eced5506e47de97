/*
 * Defines reading and changing records: details, paged search, status types, and lists tied to one
 * record (scans, releases, picklist history, records to transfer). The changing calls report
 * success as a bool, except the file-number update and the transfer, which return objects.
 */
using Brimetia.Models.Picklists;
using Brimetia.Models.Records;
using Brimetia.Models.Shared;

namespace Brimetia.Client.Infrastructure.Services;

public interface IRecordService
{
    /// <summary>
    /// Takes a nullable id, unlike the other per-record calls.
    /// </summary>
    Task<RecordDetailsResponse> GetRecordDetailsAsync(Guid? recordId);
    Task<PagedResponse<List<RecordSummaryResponse>>> GetRecordsAsync(RecordSearchRequest request);
    /// <summary>
    /// The only list result here whose type allows null.
    /// </summary>
    Task<List<RecordToTransferResponse>?> GetRecordsToTransferAsync(Guid recordId);
    Task<bool> ReceiveRecordAsync(ReceiveRecordRequest request);
    Task<IEnumerable<ScanResponse>> GetRecordScansAsync(Guid recordId);
    Task<IEnumerable<RecordStatusResponse>> GetRecordStatusTypesAsync();
    Task<IEnumerable<RecordReleaseResponse>> GetRecordReleasesAsync(Guid recordId);
    Task<IEnumerable<PicklistHistoryResponse>> GetRecordPickListHistoryAsync(Guid recordId);
    Task<bool> RemoveOnHoldFlagAsync(RemoveOnHoldFlagRequest request);
    /// <summary>
    /// Takes the whole details object rather than a request type, and its result carries a message
    /// besides the updated flag.
    /// </summary>
    Task<RecordForUpdateFileNumberResult> UpdateFileNumberAsync(RecordDetailsResponse recordDetails);
    Task<bool> UpdateInTrackingNumberAsync(UpdateInTrackingNumberRequest request);
    /// <summary>
    /// Takes just the record id, with no request object.
    /// </summary>
    Task<bool> UpdateRecordReleasesShippingStatusAsync(Guid recordId);
    Task<RecordTransferResponse> TransferRecordAsync(RecordTransferRequest request);
}
