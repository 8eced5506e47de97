/*
 * Defines role management: listing and reading roles, creating and renaming them, and adding or
 * deleting a role's links to permissions and to users, with each link call answering a bool.
 */
using Brimetia.Models.Security.RoleManagement;

namespace Brimetia.Client.Infrastructure.Services;

public interface IRoleService
{
    Task<IEnumerable<RoleResponse>> GetRolesAsync();
    /// <summary>
    /// Takes a nullable id.
    /// </summary>
    Task<RoleWithRelationsResponse> GetRoleAsync(Guid? roleId);
    /// <summary>
    /// Returns the new role's id as a Guid? and, unlike the other members, has no Async suffix.
    /// </summary>
    Task<Guid?> AddRole(RoleRequest request);
    Task<RoleResponse> UpdateRoleAsync(RoleForUpdateRequest roleForUpdateRequest);
    Task<bool> AddRoleToPermissionAsync(RoleToPermissionRequest request);
    Task<bool> AddRoleToUserAsync(RoleToUserRequest request);
    Task<bool> DeleteRoleToPermissionAsync(RoleToPermissionRequest request);
    Task<bool> DeleteRoleToUserAsync(RoleToUserRequest request);
}
