/*
 * Holds the account number a tenant has with one shipping carrier, from
 * GetTenantShippingCarrierAsync.
 */
namespace Brimetia.Models.Tenants;

public class TenantShippingCarrierResponse
{
    public string? AccountNumber { get; set; }
}
