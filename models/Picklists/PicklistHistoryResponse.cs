/*
 * Holds one picklist in a record's history, as IRecordService.GetRecordPickListHistoryAsync lists
 * it.
 */
namespace Brimetia.Models.Picklists;

public class PicklistHistoryResponse
{
    public Guid PicklistId { get; set; }
    public string? PicklistNumber { get; set; }
    public DateTimeOffset CreatedDate { get; set; }
}
