namespace Brimetia.Permissions.Tenant;

/// <summary>
/// A permission is its type: a user holds it when a permission claim carries this name.
/// </summary>
public class EditTenantInfo
{
}
