/*
 * Chooses between two background bitmaps for a multi-binding. The first value is a
 * software-rendering flag; when it is true the second bitmap is returned, otherwise the third.
 * Input of any other shape yields UnsetValue, so the binding falls back to its default.
 * ConvertBack is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Media.Imaging;
using System.Windows.Data;
using System.Windows;

namespace Selection.UI
{
    class GrayBackgroundConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // Exactly three values are required: a bool followed by two BitmapSource. A null
            // bitmap fails the type test and gives UnsetValue.
            if(values == null || values.Length != 3 || !(values[0] is bool) || !(values[1] is BitmapSource) || !(values[2] is BitmapSource))
            {
                return DependencyProperty.UnsetValue;
            }

            var isSoftwareRendering = (bool)values[0];
            var fullGrayBackgroundOsImage = (BitmapSource)values[1];
            var grayBackgroundOsImage = (BitmapSource)values[2];

            if (!isSoftwareRendering)
            {
                return grayBackgroundOsImage;
            }
            else
            {
                return fullGrayBackgroundOsImage;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
