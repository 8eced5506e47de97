// Stand-in for the back-end API: the in-memory data that seed.json fills at start.
using Brimetia.Models.Picklists;
using Brimetia.Models.Processing;
using Brimetia.Models.Records;
using Brimetia.Models.Security.RoleManagement;
using Brimetia.Models.Tenants;

namespace BrimetiaApi;

public class Store
{
    public List<Tenant> Tenants { get; set; } = [];
    public List<ShippingCarrier> ShippingCarriers { get; set; } = [];
    public List<PicklistConfigurationResponse> PicklistConfigurations { get; set; } = [];
    public List<Picklist> Picklists { get; set; } = [];
    public List<Record> Records { get; set; } = [];
    public List<Release> Releases { get; set; } = [];
    public List<RecordStatusResponse> RecordStatuses { get; set; } = [];
    public List<ReleaseStatusResponse> ReleaseStatuses { get; set; } = [];
    public List<ProcessingStatusResponse> ProcessingStatuses { get; set; } = [];
    public List<ProcessingItem> ProcessingItems { get; set; } = [];
    public List<RoleWithRelationsResponse> Roles { get; set; } = [];
}

public class Tenant
{
    public int TenantId { get; set; }
    public string? Name { get; set; }
    public string? PhoneNumber { get; set; }
    public string? FaxNumber { get; set; }
    public AddressResponse? PrimaryAddress { get; set; }
    public AddressResponse? BillingAddress { get; set; }
    public List<ContactResponse> Contacts { get; set; } = [];
    public ContactResponse? Owner { get; set; }
    public Dictionary<Guid, string> CarrierAccounts { get; set; } = [];
}

public class ShippingCarrier
{
    public Guid ShippingCarrierId { get; set; }
    public string? Name { get; set; }
    public bool IsActive { get; set; }
}

public class Picklist
{
    public Guid PicklistId { get; set; }
    public int TenantId { get; set; }
    public string? PicklistName { get; set; }
    public string? PicklistNumber { get; set; }
    public DateTimeOffset CreatedDate { get; set; }
}

public class Record
{
    public Guid RecordId { get; set; }
    public int TenantId { get; set; }
    public string? FileNumber { get; set; }
    public string? RecordStatusName { get; set; }
    public bool IsOnHold { get; set; }
    public string? InTrackingNumber { get; set; }
    public Guid? HeldInRecordId { get; set; }
    public List<ScanResponse> Scans { get; set; } = [];
}

public class Release
{
    public Guid RecordReleaseId { get; set; }
    public Guid RecordId { get; set; }
    public string? ReleaseStatusName { get; set; }
    public DateTimeOffset RequestedDate { get; set; }
    public Guid? PicklistId { get; set; }
}

public class ProcessingItem
{
    public Guid ProcessingItemId { get; set; }
    public int TenantId { get; set; }
    public string? Description { get; set; }
    public string? ProcessingStatusName { get; set; }
}
