/*
 * Holds what GetReleasesToBatchAsync returns: a count of releases and the picklist configurations,
 * a list that starts empty.
 */
using Brimetia.Models.Picklists;

namespace Brimetia.Models.Shared;

public class ReleasesToBatchData
{
    public int NumberOfReleases { get; set; }
    public List<PicklistConfigurationResponse> PicklistConfigurations { get; set; } = [];
}
