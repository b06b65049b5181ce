using System.Windows;
using System.Windows.Media;
using MonitorAware.MonitorAware.Models;
using MonitorAware.MonitorAware.Windows;
using ObsaDex.DPI;
using ObsaDex.Win32;

namespace MonitorAware.Models
{
    /// <summary>Finds the DPI of the monitor under a rectangle, a point of an element, or an element.</summary>
    public static class DpiChecker
    {
        public static Dpi GetSystemDpi()
        {
            return new Dpi(ScaleUI.ConvertPointToPixelX(96), ScaleUI.ConvertPointToPixelY(96));
        }

        /// <summary>The DPI of the monitor that holds most of the rectangle, given in pixels.</summary>
        public static Dpi GetDpiFromRect(Rect rect)
        {
            int dpi = DPIPerMonitor.GetDpiForRect(new RECT((int)rect.Left, (int)rect.Top, (int)rect.Right, (int)rect.Bottom));
            return new Dpi(dpi, dpi);
        }

        /// <summary>The DPI of the monitor under a point of the element; null while the element is not on screen.</summary>
        public static Dpi? GetDpiFromElementPoint(Visual element, Point point)
        {
            if (!ScreenCoordinates.IsOnScreen(element))
                return null;
            Point onScreen = element.PointToScreen(point);
            int dpi = DPIPerMonitor.GetDpiForPoint((int)onScreen.X, (int)onScreen.Y);
            return new Dpi(dpi, dpi);
        }

        /// <summary>The DPI of the monitor that holds most of the element; null while it is not on screen.</summary>
        public static Dpi? GetDpiFromElementOnScreen(FrameworkElement element)
        {
            if (!ScreenCoordinates.IsOnScreen(element))
                return null;
            if (element is Window window)
                return new Dpi(WindowDpi.Of(window), WindowDpi.Of(window));
            return GetDpiFromRect(ScreenCoordinates.GetBoundsOnScreen(element));
        }

        public static Scale GetScaleFromMonitorDpi(Dpi dpi)
        {
            return new Scale(dpi.X / 96.0, dpi.Y / 96.0);
        }

        public static Scale GetScaleFromMonitorDpi(int dpi)
        {
            return GetScaleFromMonitorDpi(new Dpi(dpi, dpi));
        }
    }
}

namespace MonitorAware
{
    /// <summary>Where an element lies on the screen, in pixels.</summary>
    internal static class ScreenCoordinates
    {
        public static bool IsOnScreen(Visual element)
        {
            return element != null && PresentationSource.FromVisual(element) != null;
        }

        public static Rect GetBoundsOnScreen(FrameworkElement element)
        {
            return new Rect(element.PointToScreen(new Point(0, 0)),
                element.PointToScreen(new Point(element.ActualWidth, element.ActualHeight)));
        }
    }
}

namespace MonitorAware.MonitorAware.Windows
{
    /// <summary>The DPI of the monitor a window is on.</summary>
    internal static class WindowDpi
    {
        public static int Of(Window window)
        {
            return DPIPerMonitor.GetDpiForWindow(new System.Windows.Interop.WindowInteropHelper(window).Handle);
        }
    }
}
