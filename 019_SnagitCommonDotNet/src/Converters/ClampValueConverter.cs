/*
 * Clamps a bound numeric value into the range from MinValue to MaxValue, for one-way bindings
 * only.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SnagitCommonDotNet.Converters;

[ValueConversion(typeof(double), typeof(double))]
public sealed class ClampValueConverter : IValueConverter
{
    public double MinValue { get; set; } = double.MinValue;

    public double MaxValue { get; set; } = double.MaxValue;

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        // Null, or text that does not parse as a double, yields MinValue, which stays
        // double.MinValue unless it is set.
        if (value == null || !double.TryParse(value.ToString(), out var number))
        {
            return MinValue;
        }
        // With MinValue 0 and MaxValue 10, an input of 15 gives 10 and an input of -3 gives 0.
        return Math.Max(Math.Min(number, MaxValue), MinValue);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
