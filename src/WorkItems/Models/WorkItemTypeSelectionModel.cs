/*
 * Pairs a Guid identifier with an optional name and a selection flag that defaults to false.
 */
using System;

namespace Brimetia.Client.WorkItems.Models;

public class WorkItemTypeSelectionModel
{
    public Guid Id { get; set; }
    public bool IsSelected { get; set; } = false;
    public string? Name { get; set; } = null;
}
