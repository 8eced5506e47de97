/*
 * Client-side contact holding only a name, phone and email, without ContactResponse's id and
 * IsPrimary flag.
 */
namespace Brimetia.Client.Tenants.Models;

public class TenantDetailsContactModel
{
    public string? Name { get; set; } = null;
    public string? PhoneNumber { get; set; } = null;
    public string? Email { get; set; } = null;
}
