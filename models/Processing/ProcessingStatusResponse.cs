/*
 * Holds the id and name of one processing status, as IProcessingService lists them.
 */
namespace Brimetia.Models.Processing;

public class ProcessingStatusResponse
{
    public Guid ProcessingStatusId { get; set; }
    public string? Name { get; set; }
}
