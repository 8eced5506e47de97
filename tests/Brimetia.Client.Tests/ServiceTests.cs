using System.Net;
using Brimetia.Client.Infrastructure.Services;
using Brimetia.Models.Picklists;
using Brimetia.Models.Processing;
using Brimetia.Models.Records;
using Brimetia.Models.Security.RoleManagement;
using Brimetia.Models.Shared;

namespace Brimetia.Client.Tests;

public class ServiceTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so answers set in one test never reach another.
    /// </summary>
    private readonly FakeHttpHandler _handler = new();

    [Fact]
    public async Task ProcessingService_ReadsOnly200Pages_AndGivesEmptyStatusesFor204OrNullBody()
    {
        var service = new ProcessingService(_handler.CreateClient());
        _handler.Answers["POST processing/paged-search"] = () => new PagedResponse<List<ProcessingItemResponse>> { Data = [new() { Description = "Scan contracts" }], TotalRecords = 1 };

        var page = await service.GetProcessingItemsAsync(new ProcessingSearchRequest { PageNumber = 1, PageSize = 10 });
        Assert.Equal("Scan contracts", Assert.Single(page.Data!).Description);

        // Any status other than 200 gives null rather than an exception.
        _handler.Answers["POST processing/paged-search"] = () => HttpStatusCode.BadRequest;
        Assert.Null(await service.GetProcessingItemsAsync(new ProcessingSearchRequest()));

        // Both a 204 and a null body give an empty list, not null.
        _handler.Answers["GET processing/statuses"] = () => HttpStatusCode.NoContent;
        Assert.Empty(await service.GetProcessingStatusesAsync());
        _handler.Answers["GET processing/statuses"] = () => null;
        Assert.Empty(await service.GetProcessingStatusesAsync());
    }

    [Fact]
    public async Task RecordReleaseService_SortsStatusesByName_AndGivesNullForAFailedSearch()
    {
        var service = new RecordReleaseService(_handler.CreateClient());
        // The server sends Shipped before Approved, so the assertion below proves the service
        // sorts by Name.
        _handler.Answers["GET record-releases/status-types"] = () => new[] { new ReleaseStatusResponse { Name = "Shipped" }, new ReleaseStatusResponse { Name = "Approved" } };
        _handler.Answers["POST record-releases/paged-search"] = () => HttpStatusCode.BadRequest;

        Assert.Equal(["Approved", "Shipped"], (await service.GetReleaseStatusesAsync()).Select(status => status.Name));
        Assert.Null(await service.SearchRecordReleasesPagedAsync(new RecordReleaseSearchRequest()));

        _handler.Answers["GET record-releases/status-types"] = () => HttpStatusCode.NoContent;
        Assert.Empty(await service.GetReleaseStatusesAsync());
    }

    [Fact]
    public async Task RecordService_ReadsOnly200_SortsStatuses_AndGivesEmptyListsFor204OrNullBody()
    {
        var service = new RecordService(_handler.CreateClient());
        var recordId = Guid.NewGuid();
        _handler.Answers["GET records/status-types"] = () => new[] { new RecordStatusResponse { Name = "Received" }, new RecordStatusResponse { Name = "In Storage" } };
        _handler.Answers[$"GET records/{recordId}/records-to-transfer"] = () => null;
        _handler.Answers[$"GET records/{recordId}/scans"] = () => HttpStatusCode.NoContent;
        _handler.Answers["PUT records/receive-record"] = () => HttpStatusCode.NoContent;
        _handler.Answers["PUT records/remove-on-hold-flag"] = () => HttpStatusCode.OK;
        _handler.Answers["PUT records/update-file-number"] = () => new RecordForUpdateFileNumberResult { IsUpdated = false, Message = "Taken." };

        // No answer is registered for the details, so the call fails and gives null.
        Assert.Null(await service.GetRecordDetailsAsync(recordId));
        Assert.Equal(["In Storage", "Received"], (await service.GetRecordStatusTypesAsync()).Select(status => status.Name));
        // A null body becomes an empty list. The ! only quiets the nullable return type.
        Assert.Empty((await service.GetRecordsToTransferAsync(recordId))!);
        Assert.Empty(await service.GetRecordScansAsync(recordId));
        // Only 200 counts as received, so a 204 gives false.
        Assert.False(await service.ReceiveRecordAsync(new ReceiveRecordRequest { RecordId = recordId }));
        Assert.True(await service.RemoveOnHoldFlagAsync(new RemoveOnHoldFlagRequest { RecordId = recordId }));
        // A refused update still hands back its result, message included.
        Assert.Equal("Taken.", (await service.UpdateFileNumberAsync(new RecordDetailsResponse { RecordId = recordId })).Message);
        Assert.Null(await service.TransferRecordAsync(new RecordTransferRequest { RecordId = recordId }));
        Assert.False(await service.UpdateRecordReleasesShippingStatusAsync(recordId));
    }

    [Fact]
    public async Task ReleasesToBatchService_GivesEmptyDataForNullBody_AndNoPicklistsForAFailedCall()
    {
        var service = new ReleasesToBatchService(_handler.CreateClient());
        _handler.Answers["GET releasesToBatch"] = () => null;
        _handler.Answers["POST picklist/picklist/"] = () => HttpStatusCode.NotFound;

        // A null body gives data with zero releases rather than null.
        Assert.Equal(0, (await service.GetReleasesToBatchAsync()).NumberOfReleases);
        // A failed call gives an empty list of picklist ids.
        Assert.Empty(await service.GenerateReleasesToBatchPicklistsAsync(Guid.NewGuid()));

        var picklistId = Guid.NewGuid();
        _handler.Answers["GET releasesToBatch"] = () => new ReleasesToBatchData { NumberOfReleases = 3, PicklistConfigurations = [new PicklistConfigurationResponse { MaxItems = 2 }] };
        _handler.Answers["POST picklist/picklist/"] = () => new[] { picklistId };
        Assert.Equal(3, (await service.GetReleasesToBatchAsync()).NumberOfReleases);
        Assert.Equal([picklistId], await service.GenerateReleasesToBatchPicklistsAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task RoleService_GivesNullForATakenName_AndFalseForRemovingWhatIsNotThere()
    {
        var service = new RoleService(_handler.CreateClient());
        var roleId = Guid.NewGuid();
        _handler.Answers["GET roles"] = () => HttpStatusCode.NoContent;
        _handler.Answers["POST roles"] = () => roleId;
        _handler.Answers["DELETE roles/user"] = () => HttpStatusCode.NotFound;
        _handler.Answers["DELETE roles/permission"] = () => HttpStatusCode.OK;

        Assert.Empty(await service.GetRolesAsync());
        Assert.Equal(roleId, await service.AddRole(new RoleRequest { Name = "Clerk" }));
        // A 404 on delete gives false.
        Assert.False(await service.DeleteRoleToUserAsync(new RoleToUserRequest { RoleId = roleId }));
        Assert.True(await service.DeleteRoleToPermissionAsync(new RoleToPermissionRequest { RoleId = roleId }));

        // A 409 for a taken name makes AddRole give null instead of an id.
        _handler.Answers["POST roles"] = () => HttpStatusCode.Conflict;
        Assert.Null(await service.AddRole(new RoleRequest { Name = "Clerk" }));
    }
}
