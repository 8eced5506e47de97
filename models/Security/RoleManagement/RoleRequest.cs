/*
 * Carries the name of a role to create through IRoleService.AddRole.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleRequest
{
    public string? Name { get; set; }
}
