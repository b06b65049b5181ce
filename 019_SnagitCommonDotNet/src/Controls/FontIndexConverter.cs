using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;

namespace SnagitCommonDotNet.Controls
{
    public class FontIndexConverter : IValueConverter
    {
        // This class is interesting in that it must do more than
        // just mark a combobox as a converter
        // Instead, this converter is meant to allow us to keep
        // a direct handle on our recent fonts list
        public FontIndexConverter(ItemCollection collection)
        {
            _collection = collection;
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
			// Null or empty names map to no selection; a name not in the list also yields -1 from
			// IndexOf.
			if (value == null || (string)value == string.Empty)
			{
				return -1;
			}

			string fontName = (string) value;

			// Returns the first matching index, so a font present in both sections resolves to its
			// recent-list entry.
			int index = _collection.IndexOf(fontName);
			return index;
		}

		public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
			int index = (int)value;
			// No selection converts back to an empty name, matching the empty default of
			// SelectedFont.
			if (index == -1)
            {
				return string.Empty;
			}

			// A header item at this index would be returned instead of a string.
			return _collection[index];
		}

		private readonly ItemCollection _collection;
    }
}
