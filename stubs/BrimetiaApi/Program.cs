// Stand-in for the back-end API: answers the client's calls from in-memory data seeded from
// seed.json at start; changes last until it stops.
using System.Text.Json;
using Brimetia.Models.Picklists;
using Brimetia.Models.Processing;
using Brimetia.Models.Records;
using Brimetia.Models.Security.RoleManagement;
using Brimetia.Models.Shared;
using Brimetia.Models.Tenants;
using BrimetiaApi;
using Microsoft.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
builder.Services.AddCors(options => options.AddDefaultPolicy(policy => policy.AllowAnyOrigin().AllowAnyHeader().AllowAnyMethod()));
var app = builder.Build();
app.UseCors();

var store = JsonSerializer.Deserialize<Store>(File.ReadAllText(Path.Combine(app.Environment.ContentRootPath, "seed.json")), JsonSerializerOptions.Web)!;
var api = app.MapGroup("api");

Tenant? FindTenant(int tenantId) => store.Tenants.Find(tenant => tenant.TenantId == tenantId);
Record? FindRecord(Guid recordId) => store.Records.Find(record => record.RecordId == recordId);
RoleWithRelationsResponse? FindRole(Guid roleId) => store.Roles.Find(role => role.RoleId == roleId);
IEnumerable<Release> ReleasesToBatch() => store.Releases.Where(release => release.ReleaseStatusName == "Approved" && release.PicklistId == null);

// Tenants
api.MapGet("tenants", () => List(store.Tenants.Select(tenant => new TenantResponse { TenantId = tenant.TenantId, Name = tenant.Name })));
api.MapGet("tenants/{id:int}", (int id) => FindTenant(id) is { } tenant
    ? Results.Ok(new TenantDetailsResponse
    {
        TenantId = tenant.TenantId,
        Name = tenant.Name,
        PhoneNumber = tenant.PhoneNumber,
        FaxNumber = tenant.FaxNumber,
        PrimaryAddress = tenant.PrimaryAddress,
        BillingAddress = tenant.BillingAddress,
        Contact = tenant.Contacts.Find(contact => contact.IsPrimary)
    })
    : Results.NotFound());
api.MapPut("tenants/{id:int}", (int id, TenantForUpdateRequest request) =>
{
    if (FindTenant(id) is not { } tenant)
        return Results.NotFound();
    if (string.IsNullOrWhiteSpace(request.Name))
        return Results.BadRequest();
    (tenant.Name, tenant.PhoneNumber, tenant.FaxNumber) = (request.Name, request.PhoneNumber, request.FaxNumber);
    return Results.Ok();
});
api.MapGet("tenants/{id:int}/contacts", (int id) => FindTenant(id) is { } tenant ? List(tenant.Contacts) : Results.NotFound());
api.MapPut("tenants/{id:int}/contacts/{contactId:guid}/primary", (int id, Guid contactId) =>
{
    var contacts = FindTenant(id)?.Contacts;
    if (contacts?.Find(contact => contact.ContactId == contactId) == null)
        return Results.NotFound();
    contacts.ForEach(contact => contact.IsPrimary = contact.ContactId == contactId);
    return Results.Ok();
});
api.MapGet("tenants/{id:int}/picklists", (int id) => FindTenant(id) == null
    ? Results.NotFound()
    : List(store.Picklists.Where(picklist => picklist.TenantId == id).Select(PicklistDetails)));
api.MapGet("tenants/{id:int}/owner", (int id) => FindTenant(id)?.Owner is { } owner ? Results.Ok(owner) : Results.NotFound());
api.MapGet("tenants/{id:int}/shipping-carriers/{carrierId:guid}", (int id, Guid carrierId) =>
    FindTenant(id)?.CarrierAccounts.GetValueOrDefault(carrierId) is { } accountNumber
        ? Results.Ok(new TenantShippingCarrierResponse { AccountNumber = accountNumber })
        : Results.NotFound());
api.MapGet("shipping-carriers/{id:guid}", (Guid id) =>
    store.ShippingCarriers.Find(carrier => carrier.ShippingCarrierId == id) is { } carrier ? Results.Ok(carrier) : Results.NotFound());

// Picklists
api.MapGet("picklists/{id:guid}", (Guid id) =>
    store.Picklists.Find(picklist => picklist.PicklistId == id) is { } picklist ? Results.Ok(PicklistDetails(picklist)) : Results.NotFound());
api.MapGet("releasesToBatch", () => Results.Ok(new ReleasesToBatchData
{
    NumberOfReleases = ReleasesToBatch().Count(),
    PicklistConfigurations = store.PicklistConfigurations
}));
api.MapPost("picklist/picklist", ([FromBody] Guid configurationId) =>
{
    if (store.PicklistConfigurations.Find(configuration => configuration.PicklistConfigurationId == configurationId) is not { } configuration)
        return Results.NotFound();
    var picklistIds = new List<Guid>();
    foreach (var tenantReleases in ReleasesToBatch().GroupBy(release => FindRecord(release.RecordId)!.TenantId).ToList())
    {
        foreach (var releases in tenantReleases.Chunk(configuration.MaxItems))
        {
            var picklist = new Picklist
            {
                PicklistId = Guid.NewGuid(),
                TenantId = tenantReleases.Key,
                PicklistName = configuration.Name,
                PicklistNumber = $"PL-{store.Picklists.Count + 1:D4}",
                CreatedDate = DateTimeOffset.Now
            };
            store.Picklists.Add(picklist);
            Array.ForEach(releases, release => release.PicklistId = picklist.PicklistId);
            picklistIds.Add(picklist.PicklistId);
        }
    }
    return Results.Ok(picklistIds);
});

// Processing
api.MapPost("processing/paged-search", (ProcessingSearchRequest request) =>
{
    var statusName = store.ProcessingStatuses.Find(status => status.ProcessingStatusId == request.ProcessingStatusId)?.Name;
    return Page(store.ProcessingItems
        .Where(item => request.ProcessingStatusId == null || item.ProcessingStatusName == statusName)
        .Select(item => new ProcessingItemResponse
        {
            ProcessingItemId = item.ProcessingItemId,
            TenantName = FindTenant(item.TenantId)?.Name,
            Description = item.Description,
            ProcessingStatusName = item.ProcessingStatusName
        }), request.PageNumber, request.PageSize);
});
api.MapGet("processing/statuses", () => List(store.ProcessingStatuses));

// Record releases
api.MapGet("record-releases/status-types", () => List(store.ReleaseStatuses));
api.MapPost("record-releases/paged-search", (RecordReleaseSearchRequest request) =>
{
    var statusName = store.ReleaseStatuses.Find(status => status.ReleaseStatusId == request.ReleaseStatusId)?.Name;
    return Page(store.Releases
        .Where(release => request.ReleaseStatusId == null || release.ReleaseStatusName == statusName)
        .Select(release => new RecordReleaseSummaryResponse
        {
            RecordReleaseId = release.RecordReleaseId,
            RecordId = release.RecordId,
            FileNumber = FindRecord(release.RecordId)?.FileNumber,
            TenantName = FindTenant(FindRecord(release.RecordId)?.TenantId ?? 0)?.Name,
            ReleaseStatusName = release.ReleaseStatusName
        }), request.PageNumber, request.PageSize);
});

// Records
api.MapGet("records/status-types", () => List(store.RecordStatuses));
api.MapGet("records/{id:guid}", (Guid id) => FindRecord(id) is { } record ? Results.Ok(RecordDetails(record)) : Results.NotFound());
api.MapPost("records/paged-search", (RecordSearchRequest request) =>
{
    bool Matches(string? text) => text?.Contains(request.SearchText ?? string.Empty, StringComparison.OrdinalIgnoreCase) == true;
    return Page(store.Records.Select(RecordDetails)
        .Where(record => Matches(record.FileNumber) || Matches(record.TenantName))
        .Select(record => new RecordSummaryResponse
        {
            RecordId = record.RecordId,
            FileNumber = record.FileNumber,
            TenantName = record.TenantName,
            RecordStatusName = record.RecordStatusName
        }), request.PageNumber, request.PageSize);
});
api.MapGet("records/{id:guid}/records-to-transfer", (Guid id) => FindRecord(id) == null
    ? Results.NotFound()
    : List(store.Records.Where(record => record.HeldInRecordId == id)
        .Select(record => new RecordToTransferResponse { RecordId = record.RecordId, FileNumber = record.FileNumber })));
api.MapPost("records/transfer-record", (RecordTransferRequest request) =>
{
    if (FindRecord(request.RecordId) is not { } record)
        return Results.NotFound();
    if (request.DestinationRecordId == request.RecordId || FindRecord(request.DestinationRecordId) == null)
        return Results.BadRequest();
    record.HeldInRecordId = request.DestinationRecordId;
    return Results.Ok(new RecordTransferResponse { RecordId = record.RecordId, DestinationRecordId = request.DestinationRecordId });
});
api.MapPut("records/receive-record", (ReceiveRecordRequest request) => ChangeRecord(request.RecordId, record =>
{
    record.RecordStatusName = "Received";
    record.Scans.Add(new ScanResponse { ScanId = Guid.NewGuid(), Location = "Receiving", ScannedDate = DateTimeOffset.Now });
}));
api.MapGet("records/{id:guid}/scans", (Guid id) => FindRecord(id) is { } record ? List(record.Scans) : Results.NotFound());
api.MapGet("records/{id:guid}/releases", (Guid id) => FindRecord(id) == null
    ? Results.NotFound()
    : List(store.Releases.Where(release => release.RecordId == id).Select(release => new RecordReleaseResponse
    {
        RecordReleaseId = release.RecordReleaseId,
        ReleaseStatusName = release.ReleaseStatusName,
        RequestedDate = release.RequestedDate
    })));
api.MapGet("records/{id:guid}/picklist-history", (Guid id) => FindRecord(id) == null
    ? Results.NotFound()
    : List(store.Picklists.Where(picklist => store.Releases.Any(release => release.RecordId == id && release.PicklistId == picklist.PicklistId))
        .Select(picklist => new PicklistHistoryResponse { PicklistId = picklist.PicklistId, PicklistNumber = picklist.PicklistNumber, CreatedDate = picklist.CreatedDate })));
api.MapPut("records/remove-on-hold-flag", (RemoveOnHoldFlagRequest request) => ChangeRecord(request.RecordId, record => record.IsOnHold = false));
api.MapPut("records/update-in-tracking-number", (UpdateInTrackingNumberRequest request) => string.IsNullOrWhiteSpace(request.InTrackingNumber)
    ? Results.BadRequest()
    : ChangeRecord(request.RecordId, record => record.InTrackingNumber = request.InTrackingNumber));
api.MapPut("records/update-file-number", (RecordDetailsResponse request) =>
{
    if (FindRecord(request.RecordId) is not { } record)
        return Results.NotFound();
    if (store.Records.Any(other => other != record && other.TenantId == record.TenantId && other.FileNumber == request.FileNumber))
        return Results.Ok(new RecordForUpdateFileNumberResult { IsUpdated = false, Message = $"Another record of this tenant has file number {request.FileNumber}." });
    record.FileNumber = request.FileNumber;
    return Results.Ok(new RecordForUpdateFileNumberResult { IsUpdated = true });
});
api.MapPut("records/{id:guid}/releases/update-shipping-status", (Guid id) => ChangeRecord(id, record =>
    store.Releases.Where(release => release.RecordId == id && release.ReleaseStatusName != "Shipped").ToList()
        .ForEach(release => release.ReleaseStatusName = "Shipped")));

// Roles
api.MapGet("roles", () => List(store.Roles.Select(role => new RoleResponse { RoleId = role.RoleId, Name = role.Name })));
api.MapGet("roles/{id:guid}", (Guid id) => FindRole(id) is { } role ? Results.Ok(role) : Results.NotFound());
api.MapPost("roles", (RoleRequest request) =>
{
    if (string.IsNullOrWhiteSpace(request.Name))
        return Results.BadRequest();
    if (store.Roles.Any(role => string.Equals(role.Name, request.Name, StringComparison.OrdinalIgnoreCase)))
        return Results.Conflict();
    var newRole = new RoleWithRelationsResponse { RoleId = Guid.NewGuid(), Name = request.Name };
    store.Roles.Add(newRole);
    return Results.Ok(newRole.RoleId);
});
api.MapPut("roles", (RoleForUpdateRequest request) =>
{
    if (FindRole(request.RoleId) is not { } role)
        return Results.NotFound();
    role.Name = request.Name;
    return Results.Ok(new RoleResponse { RoleId = role.RoleId, Name = role.Name });
});
api.MapPost("roles/permission", ([FromBody] RoleToPermissionRequest request) => ChangeRoleRelation(request.RoleId, role => role.Permissions, request.Permission ?? string.Empty, true));
api.MapDelete("roles/permission", ([FromBody] RoleToPermissionRequest request) => ChangeRoleRelation(request.RoleId, role => role.Permissions, request.Permission ?? string.Empty, false));
api.MapPost("roles/user", ([FromBody] RoleToUserRequest request) => ChangeRoleRelation(request.RoleId, role => role.UserIds, request.UserId, true));
api.MapDelete("roles/user", ([FromBody] RoleToUserRequest request) => ChangeRoleRelation(request.RoleId, role => role.UserIds, request.UserId, false));

app.Run();

PicklistDetailsResponse PicklistDetails(Picklist picklist) => new()
{
    PicklistId = picklist.PicklistId,
    TenantName = FindTenant(picklist.TenantId)?.Name,
    PicklistName = picklist.PicklistName,
    PicklistNumber = picklist.PicklistNumber,
    CreatedDate = picklist.CreatedDate,
    NumberOfItems = store.Releases.Count(release => release.PicklistId == picklist.PicklistId)
};

RecordDetailsResponse RecordDetails(Record record) => new()
{
    RecordId = record.RecordId,
    TenantId = record.TenantId,
    TenantName = FindTenant(record.TenantId)?.Name,
    FileNumber = record.FileNumber,
    RecordStatusName = record.RecordStatusName,
    IsOnHold = record.IsOnHold,
    InTrackingNumber = record.InTrackingNumber
};

IResult ChangeRecord(Guid recordId, Action<Record> change)
{
    if (FindRecord(recordId) is not { } record)
        return Results.NotFound();
    change(record);
    return Results.Ok();
}

// Adds the item when it is missing, or removes it; removing one that is not there answers 404.
IResult ChangeRoleRelation<T>(Guid roleId, Func<RoleWithRelationsResponse, List<T>> relation, T item, bool add)
{
    if (FindRole(roleId) is not { } role)
        return Results.NotFound();
    var items = relation(role);
    if (!add)
        return items.Remove(item) ? Results.Ok() : Results.NotFound();
    if (!items.Contains(item))
        items.Add(item);
    return Results.Ok();
}

// Lists answer 204 when empty.
static IResult List<T>(IEnumerable<T> items)
{
    var list = items.ToList();
    return list.Count > 0 ? Results.Ok(list) : Results.NoContent();
}

// Pages are 1-based; a page number or size under 1 answers 400.
static IResult Page<T>(IEnumerable<T> items, int pageNumber, int pageSize)
{
    if (pageNumber < 1 || pageSize < 1)
        return Results.BadRequest();
    var all = items.ToList();
    return Results.Ok(new PagedResponse<List<T>>
    {
        Data = all.Skip((pageNumber - 1) * pageSize).Take(pageSize).ToList(),
        PageNumber = pageNumber,
        PageSize = pageSize,
        TotalRecords = all.Count
    });
}
