/*
 * Holds one picklist configuration's id, name and MaxItems value; ReleasesToBatchData carries a
 * list of these.
 */
namespace Brimetia.Models.Picklists;

public class PicklistConfigurationResponse
{
    public Guid PicklistConfigurationId { get; set; }
    public string? Name { get; set; }
    public int MaxItems { get; set; }
}
