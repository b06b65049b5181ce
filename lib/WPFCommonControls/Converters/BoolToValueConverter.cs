/*
 * Maps a bound bool to one of two values of type T and back, ignoring the parameter and the
 * culture.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WPFCommonControls.Converters
{
    /// <summary>Converts true to TrueValue and anything else to FalseValue, and back.</summary>
    public class BoolToValueConverter<T> : IValueConverter
    {
        public T TrueValue { get; set; }

        public T FalseValue { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool flag && flag ? TrueValue : FalseValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Null always maps back to false, even when TrueValue itself is null, and so does any
            // value unequal to TrueValue.
            return value != null && value.Equals(TrueValue);
        }
    }
}
