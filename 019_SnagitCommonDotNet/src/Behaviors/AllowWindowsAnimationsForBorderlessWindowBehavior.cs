/*
 * Makes a borderless window keep its taskbar minimize behavior while drawing no frame. Once the
 * window has loaded, the system-menu and minimize-box bits are added to its native style, and a
 * message hook is installed. The hook makes the client area fill the whole window and reports
 * every point as client area. Loaded is used because the window's native handle and HwndSource
 * exist only after the window has a source.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.Behaviors {
    public class AllowWindowsAnimationsForBorderlessWindowBehavior : Behavior<Window> {
        private const int WM_NCCALCSIZE = 0x0083;
        private const int WM_NCCHITTEST = 0x0084;
        private const int HTCAPTION = 2;
        private const int HTCLIENT = 1;
        protected override void OnAttached() {
            AssociatedObject.Loaded += AssociatedObject_Loaded;
        }

        protected override void OnDetaching() {
            AssociatedObject.Loaded -= AssociatedObject_Loaded;
        }

        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e) {
            var windowInteropHelper = new WindowInteropHelper(AssociatedObject);
            var hwndHandle = windowInteropHelper.Handle;
            var oldWindowStyle = NativeMethods.GetWindowLong(hwndHandle, NativeMethods.GWL_STYLE);
            // OR-ing into the existing style keeps every bit already set and only adds these two.
            NativeMethods.SetWindowLong(hwndHandle, NativeMethods.GWL_STYLE, oldWindowStyle | NativeMethods.WS_SYSMENU | NativeMethods.WS_MINIMIZEBOX);
            var source = HwndSource.FromHwnd(hwndHandle);
            source?.AddHook(WndProc);
        }
        
        /// <summary>
        /// Returning zero for WM_NCCALCSIZE with handled set leaves the client rectangle equal to
        /// the window rectangle, so no frame is drawn. HTCLIENT for hit tests means no caption or
        /// resize border is reported. Other messages leave handled false so WPF processes them
        /// normally.
        /// </summary>
        private nint WndProc(nint hwnd, int msg, nint wParam, nint lParam, ref bool handled) {
            switch (msg) {
                case WM_NCCALCSIZE:
                    handled = true;
                    return IntPtr.Zero;
                case WM_NCCHITTEST:
                    handled = true;
                    return HTCLIENT;
                default:
                    return IntPtr.Zero;
            }
        }
    }
}
