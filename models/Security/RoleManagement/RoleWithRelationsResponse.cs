/*
 * Holds one role with its permission strings and user ids, as IRoleService.GetRoleAsync returns
 * it; both lists start empty rather than null.
 */
namespace Brimetia.Models.Security.RoleManagement;

public class RoleWithRelationsResponse
{
    public Guid RoleId { get; set; }
    public string? Name { get; set; }
    public List<string> Permissions { get; set; } = [];
    public List<Guid> UserIds { get; set; } = [];
}
