/*
 * Holds one picklist's details. IPicklistService returns one by id, and ITenantService returns
 * lists of them for a tenant.
 */
namespace Brimetia.Models.Picklists;

public class PicklistDetailsResponse
{
    public Guid PicklistId { get; set; }
    public string? TenantName { get; set; }
    public string? PicklistName { get; set; }
    public string? PicklistNumber { get; set; }
    public DateTimeOffset CreatedDate { get; set; }
    public int NumberOfItems { get; set; }
}
