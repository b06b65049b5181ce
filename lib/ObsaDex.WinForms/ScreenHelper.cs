using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Forms;

namespace ObsaDex.WinForms
{
    /// <summary>The monitors' bounds in pixels, read through Windows Forms.</summary>
    public static class ScreenHelper
    {
        public static IEnumerable<Rect> GetScreenBounds()
        {
            return Screen.AllScreens.Select(screen => ToRect(screen.Bounds)).ToList();
        }

        public static int GetNumberOfMonitors()
        {
            return Screen.AllScreens.Length;
        }

        /// <summary>The working area (the screen less the taskbar) of the monitor that holds most of bounds.</summary>
        public static Rect GetBoundsOfScreenWorkspace(Rect bounds)
        {
            var rectangle = new System.Drawing.Rectangle((int)bounds.X, (int)bounds.Y, (int)bounds.Width, (int)bounds.Height);
            return ToRect(Screen.FromRectangle(rectangle).WorkingArea);
        }

        private static Rect ToRect(System.Drawing.Rectangle rectangle)
        {
            return new Rect(rectangle.X, rectangle.Y, rectangle.Width, rectangle.Height);
        }
    }

    public static class PowerDetection
    {
        /// <summary>True when the computer runs on its battery, not on mains power.</summary>
        public static bool IsOnBattery()
        {
            return SystemInformation.PowerStatus.PowerLineStatus == System.Windows.Forms.PowerLineStatus.Offline;
        }
    }

    public static class RemoteDesktopDetection
    {
        /// <summary>True when this session is a remote desktop (terminal server) session.</summary>
        public static bool IsRemoteDesktop()
        {
            return SystemInformation.TerminalServerSession;
        }
    }
}
