namespace Brimetia.Client.Infrastructure.Authorization;

public interface IAuthorizedUserStateService
{
    /// <summary>
    /// True when the signed-in user has a permission claim equal to the permission type's name.
    /// </summary>
    bool HasPermission(Type permission);
}
