/*
 * Converts a single Point into DragThresholdEventArgs whose start and current positions are that
 * point and whose point list holds only it, which is a zero-length drag. Any value that is not a
 * Point yields UnsetValue, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;

namespace Selection.UI
{
    public class SinglePointToDragThresholdEventArgs : MarkupExtension, IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is Point) || value == null)
            {
                return DependencyProperty.UnsetValue;
            }
            Point point = (Point)value;
            var points = new PointCollection {point};
            return new DragThresholdEventArgs(point, point, points);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Returning itself lets XAML use the converter inline as a markup extension.
        /// </summary>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return this;
        }
    }
}
