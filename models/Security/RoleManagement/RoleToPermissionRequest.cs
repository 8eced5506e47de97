/*
 * Links a role id to a permission string; IRoleService both adds and deletes such links.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleToPermissionRequest
{
    public Guid RoleId { get; set; }
    public string? Permission { get; set; }
}
