/*
 * Holds a Guid identifier, a selection flag that starts false, and an optional name.
 */
using System;

namespace Brimetia.Client.WorkItems.Models;

public class WorkItemStatusSelectionModel
{
    public Guid Id { get; set; }
    public bool IsSelected { get; set; } = false;
    public string? Name { get; set; } = null;
}
