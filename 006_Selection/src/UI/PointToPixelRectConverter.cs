/*
 * Converts a Rect from points to pixels through ScaleUI and rounds its left, top, width and height
 * to whole numbers. Anything that is not a Rect yields UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows;
using ObsaDex.Win32;

namespace Selection.UI
{
    public class PointToPixelRectConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if(!(value is Rect) || value == null)
            {
                return DependencyProperty.UnsetValue;
            }

            Rect rect = (Rect)value;
            ScaleUI.ConvertPointsToPixels(ref rect);
            // Math.Round rounds halves to even by default, so 2.5 becomes 2 and 3.5 becomes 4.
            rect = new Rect(Math.Round(rect.Left), Math.Round(rect.Top), Math.Round(rect.Width), Math.Round(rect.Height));
            return rect;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
