/*
 * Holds a horizontal and a vertical scale factor taken from a monitor's or a window's DPI, and
 * uses them to convert between device-independent units and physical pixels. Both constructors and
 * UpdateWithWindowDpi go through SetScaleFromLogPixels, which sets the scale that every conversion
 * reads. To* methods multiply by the scale and From* methods divide by it. The transform
 * properties build a new ScaleTransform on each read.
 */
using System;
using System.Windows;
using System.Windows.Media;
using ObsaDex.DPI;

namespace SnagitCommonDotNet.Utilities
{
	public class DPI
	{
		private Point _scale;

		private double _x;

		private double _y;

		public double X => _x;

		public double Y => _y;

		public DPI()
		{
			int dpi = DPIPerMonitor.GetDpiForScreen();
			SetScaleFromLogPixels(dpi, dpi);
		}

		public DPI(IntPtr hwnd)
		{
			UpdateWithWindowDpi(hwnd);
		}

		public void UpdateWithWindowDpi(IntPtr hwnd)
		{
			int dpi = DPIPerMonitor.GetDpiForWindow(hwnd);
			SetScaleFromLogPixels(dpi, dpi);
		}

		public void SetScaleFromLogPixels(double logPixelsX, double logPixelsY)
		{
			_x = logPixelsX;
			_y = logPixelsY;
			// 96 DPI is the 100% baseline: 144 DPI gives a scale of 1.5, so ToPixelX(10) returns
			// 15 and FromPixelX(15) returns 10.
			_scale.X = logPixelsX / 96.0;
			_scale.Y = logPixelsY / 96.0;
		}

		public double ToPixelX(double x)
		{
			return x * _scale.X;
		}

		public double ToPixelY(double y)
		{
			return y * _scale.Y;
		}

		public double FromPixelX(double x)
		{
			return x / _scale.X;
		}

		public double FromPixelY(double y)
		{
			return y / _scale.Y;
		}

		public Point ToPixels(Point point)
		{
			return new Point(point.X * _scale.X, point.Y * _scale.Y);
		}

		public Size ToPixels(Size size)
		{
			return new Size(size.Width * _scale.X, size.Height * _scale.Y);
		}

		public Point FromPixels(Point point)
		{
			point.X /= _scale.X;
			point.Y /= _scale.Y;
			return point;
		}

		public Rect ToPixels(Rect rect)
		{
			rect.X *= _scale.X;
			rect.Y *= _scale.Y;
			rect.Width *= _scale.X;
			rect.Height *= _scale.Y;
			return rect;
		}

		public System.Drawing.Rectangle FromPixels(System.Drawing.Rectangle rect)
		{
			// Each value is divided first and then rounded to the nearest integer: at scale 1.5,
			// an X of 16 gives 10.67, which becomes 11.
			return new System.Drawing.Rectangle((int)Math.Round(rect.X / _scale.X), (int)Math.Round(rect.Y / _scale.Y), (int)Math.Round(rect.Width / _scale.X), (int)Math.Round(rect.Height / _scale.Y));
		}

		public Rect FromPixels(Rect rect)
		{
			return new Rect(rect.X / _scale.X, rect.Y / _scale.Y, rect.Width / _scale.X, rect.Height / _scale.Y);
		}

		public Transform ToPixelTransform => new ScaleTransform(_scale.X, _scale.Y);

		public Transform FromPixelTransform => new ScaleTransform(1.0 / _scale.X, 1.0 / _scale.Y);
	}
}
