namespace Brimetia.Client.Helpers;

public static class DateTimeHelper
{
    /// <summary>
    /// The moment in the browser's local time as "MM/dd/yyyy hh:mm tt"; null for null.
    /// </summary>
    public static string? GetLocalDateTimeOffsetString(DateTimeOffset? dateTimeOffset)
    {
        return dateTimeOffset?.ToLocalTime().ToString("MM/dd/yyyy hh:mm tt", System.Globalization.CultureInfo.InvariantCulture);
    }
}
