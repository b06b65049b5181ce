using System.Linq;
using System.Windows;
using ObsaDex.WinForms;

namespace Selection
{
    /// <summary>
    /// The virtual screen's size in window units (WPF points) and the monitor under a point, in pixels.
    /// </summary>
    public class ScreenFinder : IScreenFinder
    {
        public double VirtualScreenWidth => ObsaDex.Win32.VirtualScreen.Width;
        public double VirtualScreenHeight => ObsaDex.Win32.VirtualScreen.Height;

        public Rect GetScreenRectFromPoint(Point pt)
        {
            var screens = ScreenHelper.GetScreenBounds().ToList();
            return screens.Where(screen => screen.Contains(pt)).DefaultIfEmpty(screens.First()).First();
        }
    }
}
