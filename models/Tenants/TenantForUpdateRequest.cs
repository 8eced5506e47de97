/*
 * Carries a tenant's name, phone and fax to UpdateTenantAsync; the tenant id travels as a separate
 * argument.
 */
namespace Brimetia.Models.Tenants;

public class TenantForUpdateRequest
{
    public string? Name { get; set; }
    public string? PhoneNumber { get; set; }
    public string? FaxNumber { get; set; }
}
