/*
 * Turns a bound value into Visible or Collapsed, and IsReversed swaps the two results.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace SnagitBA
{
    public sealed class LocalBooleanToVisibilityConverter : IValueConverter
    {
        public bool IsReversed { get; set;  }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Convert.ToBoolean maps null to false and parses "True" and "False" strings, but
            // throws on a value it cannot convert. Example: null with IsReversed set yields
            // Visible.
            bool booleanValue = System.Convert.ToBoolean(value, CultureInfo.InvariantCulture);
            if (this.IsReversed)
            {
                booleanValue = !booleanValue;
            }

            return booleanValue ? Visibility.Visible : Visibility.Collapsed;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
