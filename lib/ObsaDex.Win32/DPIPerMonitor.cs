using System;
using System.Runtime.InteropServices;
using ObsaDex.Win32;

namespace ObsaDex.DPI
{
    /// <summary>
    /// The DPI of a monitor or window. Where Windows has no per-monitor DPI (before Windows 8.1,
    /// or no Windows at all) the system DPI stands for every monitor.
    /// </summary>
    public static class DPIPerMonitor
    {
        private const int MDT_EFFECTIVE_DPI = 0;
        private const uint MONITOR_DEFAULTTONEAREST = 2;
        private const uint MONITOR_DEFAULTTOPRIMARY = 1;

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(POINT pt, uint dwFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromRect(ref RECT lprc, uint dwFlags);

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromWindow(IntPtr hwnd, uint dwFlags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr hmonitor, int dpiType, out uint dpiX, out uint dpiY);

        /// <summary>The DPI of the primary screen.</summary>
        public static int GetDpiForScreen()
        {
            return GetDpi(() => MonitorFromPoint(new POINT(0, 0), MONITOR_DEFAULTTOPRIMARY));
        }

        /// <summary>The DPI of the monitor that holds most of the window.</summary>
        public static int GetDpiForWindow(IntPtr hwnd)
        {
            return GetDpi(() => MonitorFromWindow(hwnd, MONITOR_DEFAULTTONEAREST));
        }

        /// <summary>The DPI of the monitor nearest to the point, in pixels.</summary>
        public static int GetDpiForPoint(int x, int y)
        {
            return GetDpi(() => MonitorFromPoint(new POINT(x, y), MONITOR_DEFAULTTONEAREST));
        }

        /// <summary>The DPI of the monitor that holds most of the rectangle, in pixels.</summary>
        public static int GetDpiForRect(RECT rect)
        {
            return GetDpi(() => MonitorFromRect(ref rect, MONITOR_DEFAULTTONEAREST));
        }

        private static int GetDpi(Func<IntPtr> monitor)
        {
            try
            {
                if (GetDpiForMonitor(monitor(), MDT_EFFECTIVE_DPI, out uint dpiX, out _) == 0)
                    return (int)dpiX;
            }
            catch (DllNotFoundException)
            {
            }
            catch (EntryPointNotFoundException)
            {
            }
            return (int)Math.Round(ScaleUI.ConvertPointToPixelX(96));
        }
    }
}
