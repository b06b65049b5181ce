using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities
{
	/// <summary>
	/// Renders an element that is not on screen.
	/// </summary>
	public static class RenderExtensions
	{
		/// <summary>
		/// Renders the element at the given DPI, measuring and arranging it first when it has
		/// never been laid out.
		/// </summary>
		public static BitmapSource RenderAsBitmapWithoutDisplaying(this UIElement element, DPI dpi)
		{
			if (!element.IsMeasureValid)
			{
				element.Measure(new Size(double.PositiveInfinity, double.PositiveInfinity));
				element.Arrange(new Rect(element.DesiredSize));
				element.UpdateLayout();
			}

			Size size = element.RenderSize.Width > 0 ? element.RenderSize : element.DesiredSize;
			var bitmap = new RenderTargetBitmap(
				Math.Max(1, (int)Math.Ceiling(size.Width * dpi.X / 96.0)),
				Math.Max(1, (int)Math.Ceiling(size.Height * dpi.Y / 96.0)),
				dpi.X, dpi.Y, PixelFormats.Pbgra32);
			bitmap.Render(element);
			bitmap.Freeze();
			return bitmap;
		}
	}
}
