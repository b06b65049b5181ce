/*
 * Formats doubles with the current culture rather than the culture passed by the binding, and
 * parses text back the same way; one shared Instance serves all bindings.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SnagitCommonDotNet.Converters;

public sealed class DoubleToStringCurrentCultureConverter : IValueConverter
{
    private DoubleToStringCurrentCultureConverter()
    {
    }

    public static DoubleToStringCurrentCultureConverter Instance { get; } = new DoubleToStringCurrentCultureConverter();

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value is double number)
        {
            // A non-empty string parameter is used as the format, so F2 turns 2.5 into 2.50, or
            // 2,50 where the culture uses a decimal comma.
            if (parameter is string format && !string.IsNullOrEmpty(format))
            {
                return number.ToString(format, CultureInfo.CurrentCulture);
            }
            return number.ToString(CultureInfo.CurrentCulture);
        }
        return value;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Non-string values and text that cannot be parsed are returned as they are.
        if (value is string text && double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out var number))
        {
            return number;
        }
        return value;
    }
}
