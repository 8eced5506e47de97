/*
 * Carries the paging values and a nullable release-status id to SearchRecordReleasesPagedAsync.
 */
namespace Brimetia.Models.Records;

public class RecordReleaseSearchRequest
{
    public int PageNumber { get; set; }
    public int PageSize { get; set; }
    public Guid? ReleaseStatusId { get; set; }
}
