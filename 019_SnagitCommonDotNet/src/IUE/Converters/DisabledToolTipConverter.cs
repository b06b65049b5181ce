/*
 * A multi-binding converter that shows a tooltip only while its target is disabled: from an
 * enabled flag and a tooltip text it returns the text when disabled and null when enabled.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SnagitCommonDotNet.IUE.Converters
{
	internal class DisabledToolTipConverter : IMultiValueConverter
	{
		public object Convert(object[] values,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			if (values == null || values.Length != 2)
			{
				throw new ArgumentException("Expected 2 values: enabled, toolTip");
			}

			var enabled = System.Convert.ToBoolean(values[0]);
			var toolTip = System.Convert.ToString(values[1]);

			// For example, false with "Busy" gives "Busy", and true with "Busy" gives null.
			return enabled ? null : toolTip;
		}

		public object[] ConvertBack(object value,
			Type[] targetTypes,
			object parameter,
			CultureInfo culture)
		{
			throw new NotSupportedException();
		}
	}
}
