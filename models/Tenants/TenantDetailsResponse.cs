/*
 * Holds one tenant's details as GetTenantDetailsAsync returns them: an int id, name, phone and
 * fax, two optional addresses, and a single contact rather than the list that
 * GetTenantContactsAsync gives.
 */
namespace Brimetia.Models.Tenants;

public class TenantDetailsResponse
{
    public int TenantId { get; set; }
    public string? Name { get; set; }
    public string? PhoneNumber { get; set; }
    public string? FaxNumber { get; set; }
    public AddressResponse? PrimaryAddress { get; set; }
    public AddressResponse? BillingAddress { get; set; }
    public ContactResponse? Contact { get; set; }
}
