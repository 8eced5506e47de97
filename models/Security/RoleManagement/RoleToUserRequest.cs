/*
 * Links a role id to a user id; IRoleService both adds and deletes such links.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleToUserRequest
{
    public Guid RoleId { get; set; }
    public Guid UserId { get; set; }
}
