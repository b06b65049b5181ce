using MonitorAware.Models;
using System;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace Selection.UI
{
    public class WindowRectToScaleTransformConverter : IMultiValueConverter
    {
        private const double arrowWidth = 64;
        private const double arrowHeight = 64;

		public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
		{
		    if (values == null || values.Length != 2 || (!(values[0] is Rect)) || (!(values[1] is Rect)))
		    {
				return DependencyProperty.UnsetValue;
			}
		    Rect selectionWindowRc = (Rect)values[0];
		    Rect monitorRect = (Rect)values[1];
		    Dpi dpi = DpiChecker.GetDpiFromRect(monitorRect);
		    var scale = DpiChecker.GetScaleFromMonitorDpi(dpi);

		    //scale up arrow for high Dpi displays
		    var adjustedArrowWidth = arrowWidth * scale.X;
		    var adjustedArrowHeight = arrowHeight * scale.Y;

			// If growing the width of the arrow by more than 25% ( selection area divided by 4 ) then scale to only grow to 25%
			// This is to ensure that if the arrow is smaller than the current selection then it will grow to make it more clear which selection to drag
			// In other tools if the arrow does not grow then it would be more confusing when trying to demonstrate which area to move the arrow
			var widthDiff = selectionWindowRc.Width * 0.25;
			var heightDiff = selectionWindowRc.Height * 0.25;
		    double xscale = adjustedArrowWidth > widthDiff ? widthDiff / adjustedArrowWidth : 1;
		    double yscale = adjustedArrowHeight > heightDiff ? heightDiff / adjustedArrowHeight : 1;
		    xscale = yscale = Math.Min(xscale, yscale);
		    xscale *= scale.X;
		    yscale *= scale.Y;
		    return new ScaleTransform(xscale, yscale);
		}

		public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
		{
			throw new NotImplementedException();
		}
	}
}
