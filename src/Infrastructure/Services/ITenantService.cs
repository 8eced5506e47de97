/*
 * Defines the tenant calls: the list and details, the update, contacts and choosing a primary one,
 * the tenant's picklists, its owner and its account with a shipping carrier. Tenant ids are int,
 * while contact and carrier ids are Guids. Details, owner and carrier account have nullable
 * results.
 */
using Brimetia.Models.Picklists;
using Brimetia.Models.Tenants;

namespace Brimetia.Client.Infrastructure.Services;

public interface ITenantService
{
    Task<IEnumerable<TenantResponse>> GetTenantsAsync();
    Task<TenantDetailsResponse?> GetTenantDetailsAsync(int tenantId);
    Task<bool> UpdateTenantAsync(int tenantId, TenantForUpdateRequest request);
    Task<IEnumerable<ContactResponse>> GetTenantContactsAsync(int tenantId);
    Task<bool> SetPrimaryContactAsync(int tenantId, Guid contactId);
    Task<IEnumerable<PicklistDetailsResponse>> GetTenantPicklistsAsync(int tenantId);
    Task<ContactResponse?> GetTenantOwnerAsync(int tenantId);
    Task<TenantShippingCarrierResponse?> GetTenantShippingCarrierAsync(int tenantId, Guid shippingCarrierId);
}
