/*
 * Plain data holder for one work item row: an integer identifier, optional text fields that
 * default to null, and a requested date.
 */
using System;

namespace Brimetia.Client.WorkItems.Models
{
    public class WorkItemModel
    {
        public int WorkItemId { get; set; }
        public string? TenantName { get; set; } = null;
        public string? WorkItemTypeName { get; set; } = null;
        public string? WorkItemStatusName { get; set; } = null;
        public string? RequestedBy { get; set; } = null;
        public string? OriginRecordId { get; set; }
        public string? SourceId { get; set; }
        /// <summary>
        /// DateTimeOffset keeps the UTC offset together with the instant.
        /// </summary>
        public DateTimeOffset RequestedDate { get; set; }
    }
}
