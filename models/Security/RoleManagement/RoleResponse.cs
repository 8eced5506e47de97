/*
 * Holds a role's id and name; GetRolesAsync lists these and UpdateRoleAsync returns one.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleResponse
{
    public Guid RoleId { get; set; }
    public string? Name { get; set; }
}
