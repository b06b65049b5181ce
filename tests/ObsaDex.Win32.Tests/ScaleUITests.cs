/*
 * Checks ScaleUI's pixel and point conversions against the horizontal DPI that GDI+ reports for
 * the screen. It also checks that the per-monitor DPI queries return that same DPI, rounded, on
 * platforms other than Win32NT.
 */
using System;
using System.Drawing;
using System.Windows;
using ObsaDex.DPI;
using ObsaDex.Win32;
using Xunit;
using Point = System.Windows.Point;

namespace ObsaDex.Win32.Tests
{
    public class ScaleUITests
    {
        /// <summary>
        /// A Graphics made from the null window handle gives the desktop's DPI, and it is disposed
        /// once the value is read.
        /// </summary>
        private static float SystemDpiX()
        {
            using (Graphics graphics = Graphics.FromHwnd(IntPtr.Zero))
                return graphics.DpiX;
        }

        [Fact]
        public void PixelsAndPoints_ConvertAtTheSystemDpi_AndBack()
        {
            // One inch is 96 points and as many pixels as the screen has dots per inch.
            Assert.Equal(SystemDpiX(), ScaleUI.ConvertPointToPixelX(96), 3);

            // At 144 DPI, for example, this 300-pixel width becomes 300 * 96 / 144 = 200 points.
            // Converting back in place must give the very same Rect, since Rect equality compares
            // exactly.
            var pixels = new Rect(30, 40, 300, 200);
            Rect points = ScaleUI.ConvertPixelsToPoints(pixels);
            Assert.Equal(pixels.Width * 96 / SystemDpiX(), points.Width, 3);
            ScaleUI.ConvertPointsToPixels(ref points);
            Assert.Equal(pixels, points);

            var point = new Point(150, 75);
            ScaleUI.ConvertPixelsToPoints(ref point);
            Assert.Equal(new Point(150, 75), ScaleUI.ConvertPointsToPixels(point));
        }

        [Fact]
        public void DpiPerMonitor_FallsBackToTheSystemDpi_WherePerMonitorDpiIsMissing()
        {
            // The assertions below run only where the platform isn't Win32NT.
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
                return;
            // Both queries return whole numbers, so the system DPI is rounded before comparing.
            Assert.Equal((int)Math.Round(SystemDpiX()), DPIPerMonitor.GetDpiForScreen());
            Assert.Equal((int)Math.Round(SystemDpiX()), DPIPerMonitor.GetDpiForRect(new RECT(0, 0, 100, 100)));
        }
    }
}
