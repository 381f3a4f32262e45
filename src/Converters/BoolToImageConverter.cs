using System;
using Microsoft.Maui.Controls;

namespace WorkListTool.Converters;

/// <summary>
/// Gives TrueImage for true and FalseImage for anything else, e.g. the paging arrows' enabled and
/// disabled look.
/// </summary>
public class BoolToImageConverter : IValueConverter
{
    public ImageSource TrueImage { get; set; }

    public ImageSource FalseImage { get; set; }

    public object Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        return value is true ? TrueImage : FalseImage;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
