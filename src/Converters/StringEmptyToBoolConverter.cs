using System;
using Microsoft.Maui.Controls;

namespace WorkListTool.Converters;

/// <summary>
/// Yields true only for a string with a non-whitespace character; null, blank strings and
/// non-string values give false.
/// </summary>
public class StringEmptyToBoolConverter : IValueConverter
{
    // Convert method handles the standard one-way binding (Source -> Target)
    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Check if the source value (the ViewModel's string property) is not null and not empty/whitespace
        return value is string text && !string.IsNullOrWhiteSpace(text);
    }

    // ConvertBack handles Target -> Source binding
    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Returns the same boolean state as Convert
        return value is string text && !string.IsNullOrWhiteSpace(text);
    }
}
