using System.Globalization;

namespace Brimetia.Client.Helpers;

public static class Formatters
{
    /// <summary>
    /// Ten digits, whatever punctuation stands between them, become "(555) 123-4567"; anything
    /// else is returned as given.
    /// </summary>
    public static string? FormatPhoneNumber(string? phoneNumber)
    {
        var digits = new string((phoneNumber ?? string.Empty).Where(char.IsDigit).ToArray());

        return digits.Length == 10 ? $"({digits[..3]}) {digits[3..6]}-{digits[6..]}" : phoneNumber;
    }

    /// <summary>
    /// Shows a city in title case, whatever case it is stored in.
    /// </summary>
    public static string? FormatCityDisplay(string? city)
    {
        return city == null ? null : CultureInfo.InvariantCulture.TextInfo.ToTitleCase(city.ToLowerInvariant());
    }
}
