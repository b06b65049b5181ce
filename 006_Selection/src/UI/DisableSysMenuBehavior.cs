/*
 * Clears one bit of the native window style once the window has loaded, using GetWindowLong and
 * SetWindowLong on its handle.
 */
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;
using ObsaDex.Win32;

namespace Selection.UI
{
    public class DisableSysMenuBehavior : Behavior<Window>
    {
        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // The native handle exists only once the window is loaded, so the work runs in Loaded
            // and not in OnAttached.
            var hwnd = new WindowInteropHelper(AssociatedObject).Handle;
            int value = User32.GetWindowLong(hwnd, WindowLongIndex.GWL_STYLE);
            // AND with the complement clears only that single bit and leaves every other style bit
            // as it was.
            value = value & (~0x00080000);
            User32.SetWindowLong(hwnd, WindowLongIndex.GWL_STYLE, value);
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }
    }
}
