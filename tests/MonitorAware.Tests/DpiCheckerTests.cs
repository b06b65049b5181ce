/*
 * Checks that DpiChecker turns a monitor DPI into a scale of DPI divided by 96 on each axis, that
 * scales compare by value, and that the DPI read for a rectangle equals the system DPI's X value.
 */
using MonitorAware.Models;
using MonitorAware.MonitorAware.Models;
using Xunit;

namespace MonitorAware.Tests
{
    public class DpiCheckerTests
    {
        [Fact]
        public void ScaleFromMonitorDpi_IsTheDpiOver96_AndComparesByValue()
        {
            // 144 / 96 = 1.5 and 120 / 96 = 1.25.
            Scale scale = DpiChecker.GetScaleFromMonitorDpi(new Dpi(144, 120));
            Assert.Equal(1.5, scale.X);
            Assert.Equal(1.25, scale.Y);

            // The magnifier redraws only when the scale under the mouse changes.
            Assert.True(scale == DpiChecker.GetScaleFromMonitorDpi(new Dpi(144, 120)));
            // A single value of 144 does not give the same scale as 144 by 120.
            Assert.True(scale != DpiChecker.GetScaleFromMonitorDpi(144));
            Assert.True(new Scale() != DpiChecker.GetScaleFromMonitorDpi(96));
        }

        [Fact]
        public void DpiFromRect_CanBeKeptAsOneNumber()
        {
            int dpi = DpiChecker.GetDpiFromRect(new System.Windows.Rect(0, 0, 100, 100));
            Assert.Equal((int)DpiChecker.GetSystemDpi().X, dpi);
        }
    }
}
