/*
 * Holds a state with a string id, unlike the Guid ids of the other models, and its name.
 */
namespace Brimetia.Models.Tenants;

public class StateResponse
{
    public string? StateId { get; set; }
    public string? Name { get; set; }
}
