// Stand-in for Telerik UI for Blazor (not served here): reads a data item's field named by TextField or ValueField.
namespace Telerik.Blazor.Components;

internal static class FieldReader
{
    internal static object? Read(object? item, string? field) => field == null ? item : item?.GetType().GetProperty(field)?.GetValue(item);
}
