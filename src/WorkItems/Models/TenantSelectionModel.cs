/*
 * Holds an integer identifier, a selection flag that starts false, and an optional name.
 */
namespace Brimetia.Client.WorkItems.Models;

public class TenantSelectionModel
{
    public int Id { get; set; }
    public bool IsSelected { get; set; } = false;
    public string? Name { get; set; } = null;
}
