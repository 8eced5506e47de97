/*
 * Defines how one picklist's details are read by id; PicklistService implements it.
 */
using Brimetia.Models.Picklists;

namespace Brimetia.Client.Infrastructure.Services;

public interface IPicklistService
{
    Task<PicklistDetailsResponse> GetPicklistDetailsAsync(Guid picklistId);
}
