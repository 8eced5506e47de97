/*
 * Carries a role id and a new name to IRoleService.UpdateRoleAsync.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleForUpdateRequest
{
    public Guid RoleId { get; set; }
    public string? Name { get; set; }
}
