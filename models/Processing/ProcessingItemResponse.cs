/*
 * Holds one processing item's id, tenant, description and status name; IProcessingService returns
 * pages of these.
 */
namespace Brimetia.Models.Processing;

public class ProcessingItemResponse
{
    public Guid ProcessingItemId { get; set; }
    public string? TenantName { get; set; }
    public string? Description { get; set; }
    public string? ProcessingStatusName { get; set; }
}
