/*
 * Merges a list of rectangles into one Geometry by nesting union CombinedGeometry objects, so
 * three rectangles give Union(Union(r1, r2), r3). Input that is not an IList<Rect> returns
 * UnsetValue, and an empty list returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Selection.UI
{
    public class RectsToGeometryConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (!(value is IList<Rect>) || value == null)
            {
                return DependencyProperty.UnsetValue;
            }

            IList<Rect> rects = (IList<Rect>)value;
            Geometry result = null;
            foreach (var rect in rects)
            {
                var rectangleGeometry = new RectangleGeometry(rect);
                // The first rectangle is used as it is, and each later one wraps the running
                // result in a new union.
                result = result == null ? (Geometry)rectangleGeometry : new CombinedGeometry(GeometryCombineMode.Union, result, rectangleGeometry);
            }

            return result;
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
