/*
 * Client-side address model shaped like AddressResponse, except that the state is held only as its
 * string StateId rather than as a nested StateResponse; every string starts null.
 */
namespace Brimetia.Client.Tenants.Models;

public class TenantDetailsAddressModel
{
    public Guid AddressId { get; set; }
    public string? AddressLine1 { get; set; } = null;
    public string? AddressLine2 { get; set; } = null;
    public string? City { get; set; } = null;
    public string? StateId { get; set; } = null;
    public string? PostalCode { get; set; } = null;
}
