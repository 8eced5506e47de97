/*
 * Holds an address: two lines, a city, a nested state and a postal code. TenantDetailsResponse
 * carries two of these, a primary address and a billing address.
 */
namespace Brimetia.Models.Tenants;

public class AddressResponse
{
    public Guid AddressId { get; set; }
    public string? AddressLine1 { get; set; }
    public string? AddressLine2 { get; set; }
    public string? City { get; set; }
    public StateResponse? State { get; set; }
    public string? PostalCode { get; set; }
}
