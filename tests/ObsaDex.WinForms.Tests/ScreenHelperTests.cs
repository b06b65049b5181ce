/*
 * Checks that ScreenHelper lists one bound per monitor. It also checks that the workspace found
 * for a window overhanging the first screen by 8 pixels on each side is a non-empty area inside
 * that screen.
 */
using System.Linq;
using System.Windows;
using ObsaDex.WinForms;
using Xunit;

namespace ObsaDex.WinForms.Tests
{
    public class ScreenHelperTests
    {
        [Fact]
        public void WorkspaceOfAWindow_LiesOnTheScreenThatHoldsIt()
        {
            // The bounds are listed once so their count can be compared with the monitor count.
            var screens = ScreenHelper.GetScreenBounds().ToList();
            Assert.Equal(ScreenHelper.GetNumberOfMonitors(), screens.Count);

            Rect screen = screens[0];
            // A maximized window overhangs its screen by its borders; the workspace does not.
            var maximized = new Rect(screen.X - 8, screen.Y - 8, screen.Width + 16, screen.Height + 16);
            Rect workspace = ScreenHelper.GetBoundsOfScreenWorkspace(maximized);
            Assert.True(screen.Contains(workspace));
            Assert.False(workspace.IsEmpty);
        }
    }
}
