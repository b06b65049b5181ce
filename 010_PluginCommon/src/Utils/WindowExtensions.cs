using System.Windows;

namespace PluginCommon.Utils
{
    public static class WindowExtensions
    {
        /// <summary>
        /// Restores the window if minimized and brings it in front of the browser that had focus.
        /// </summary>
        public static void ForegroundAndActivate(this Window window)
        {
            if (window.WindowState == WindowState.Minimized)
            {
                window.WindowState = WindowState.Normal;
            }
            window.Topmost = true;
            window.Activate();
            window.Topmost = false;
        }
    }
}
