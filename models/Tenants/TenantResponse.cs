/*
 * Holds the int id and name of one tenant, as GetTenantsAsync lists them.
 */
namespace Brimetia.Models.Tenants;

public class TenantResponse
{
    public int TenantId { get; set; }
    public string? Name { get; set; }
}
