/*
 * Holds one tenant contact with an IsPrimary flag; SetPrimaryContactAsync chooses a contact by its
 * ContactId.
 */
namespace Brimetia.Models.Tenants;

public class ContactResponse
{
    public Guid ContactId { get; set; }
    public string? Name { get; set; }
    public string? PhoneNumber { get; set; }
    public string? Email { get; set; }
    public bool IsPrimary { get; set; }
}
