/*
 * Formats a GuidelineResolution for display as its ratio text followed by its pixel size, for
 * example "16:9 (1920x1080)". ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Selection.UI
{
    public class GuidelineResolutionToStringDescriptionConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
            {
                return string.Empty;
            }

            // A non-null value of another type leaves both parts null, which gives just " ()".
            GuidelineResolution resolution = value as GuidelineResolution;
            string ratio = resolution?.ToString();
            
            return resolution?.AspectRatio.GetString() + " (" + ratio + ")";
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
