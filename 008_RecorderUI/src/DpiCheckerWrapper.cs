/*
 * Implements IDPIChecker by forwarding each call to the static ScaleUI and DpiChecker helpers, so
 * callers can depend on the interface instead.
 */
using System.Windows;
using ObsaDex.Win32;

namespace RecorderUI
{
	public class DpiCheckerWrapper : IDPIChecker
	{
		public Rect ScaleUIPointToPixelTransformBounds(Rect src)
		{
			// Maps a rectangle from points to pixels with ScaleUI's transform, returning the
			// bounds of the transformed rectangle.
			return ScaleUI.PointToPixelTransform.TransformBounds(src);
		}
		public MonitorAware.Models.Dpi GetSystemDpi()
		{
			return MonitorAware.Models.DpiChecker.GetSystemDpi();
		}
		public MonitorAware.Models.Dpi GetDpiFromRect(Rect sourceRect)
		{
			return MonitorAware.Models.DpiChecker.GetDpiFromRect(sourceRect);
		}

	}
}
