/*
 * Chooses between two configurable brushes after converting the bound value to bool; the converter
 * is one-way, as ConvertBack throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace SnagitCommonDotNet.Converters;

public class BoolToBrushConverter : IValueConverter
{
    public BoolToBrushConverter()
    {
        // Both brushes start as new SolidColorBrush instances, so Convert returns a brush even
        // when neither property is set.
        TrueBrush = new SolidColorBrush();
        FalseBrush = new SolidColorBrush();
    }

    public Brush TrueBrush { get; set; }

    public Brush FalseBrush { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        return System.Convert.ToBoolean(value) ? TrueBrush : FalseBrush;
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
