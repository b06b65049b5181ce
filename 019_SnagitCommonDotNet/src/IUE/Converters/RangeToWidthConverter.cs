/*
 * A multi-binding converter that turns a value's place within a minimum–maximum range into a
 * proportional width, from four inputs: value, minimum, maximum and available width.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SnagitCommonDotNet.IUE.Converters
{
	public class RangeToWidthConverter : IMultiValueConverter
	{
		public object Convert(object[] values,
			Type targetType,
			object parameter,
			CultureInfo culture)
		{
			if (values == null || values.Length != 4)
			{
				throw new ArgumentException("Expected 4 values: value, minimum, maximum, and actual width.");
			}

			//get the value as a percent of the range
			var value = System.Convert.ToDouble(values[0]);
			var min = System.Convert.ToDouble(values[1]);
			var max = System.Convert.ToDouble(values[2]);
			var width = System.Convert.ToDouble(values[3]);
			var range = max - min;
			// For example, value 25, min 0, max 100 and width 200 give 25/100*200 = 50. A zero
			// range returns 0.0 instead of dividing. Values outside the range are not clamped.
			return range == 0 ? 0.0 : (value - min) / range * width;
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
