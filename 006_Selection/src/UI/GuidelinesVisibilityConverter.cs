/*
 * Combines three bound values, a bool, an AspectRatio and a user enable flag, into a Visibility
 * for the guidelines. ConvertBack is not supported.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace Selection.UI
{
    public class GuidelinesVisibilityConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other shape of input returns UnsetValue, so the binding falls back to its
            // FallbackValue or default.
            if (values == null ||
                values.Length != 3 || 
                !(values[0] is bool) ||
                !(values[1] is AspectRatio) ||
                !(values[2] is bool))
            {
                return DependencyProperty.UnsetValue;
            }

            bool visible = (bool)values[0];
            AspectRatio ratio = (AspectRatio)values[1];
            bool enabledByUser = (bool)values[2];

            // Shown only when the user has enabled it and either the bool is true or a ratio is
            // active. For example, false, 16:9, true gives Visible. Hidden keeps the layout space,
            // unlike Collapsed.
            return (visible || ratio != AspectRatio.AspectRatioNone) && enabledByUser ? Visibility.Visible : Visibility.Hidden;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
