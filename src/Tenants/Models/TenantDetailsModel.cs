/*
 * Client-side model of a tenant's details, mirroring TenantDetailsResponse. Its addresses and
 * contact use the client's own flatter models instead of the response types, and every reference
 * member starts null.
 */
namespace Brimetia.Client.Tenants.Models;

public class TenantDetailsModel
{
    public int TenantId { get; set; }
    public string? Name { get; set; } = null;
    public string? PhoneNumber { get; set; } = null;
    public string? FaxNumber { get; set; } = null;
    public TenantDetailsAddressModel? PrimaryAddress { get; set; } = null;
    public TenantDetailsAddressModel? BillingAddress { get; set; } = null;
    public TenantDetailsContactModel? Contact { get; set; } = null;
}
