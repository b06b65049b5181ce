using System;
using System.Drawing;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using ObsaDex.Win32;

namespace WPFCommonControls.Utilities
{
    public static class ExtendedWindowStylesHelper
    {
        /// <summary>
        /// Makes the window a tool window, which the task switcher (Alt+Tab) leaves out, or back
        /// into an ordinary one. A window without a handle yet gets it once the handle exists.
        /// </summary>
        public static void SetToolWindow(Window window, bool isToolWindow)
        {
            IntPtr hwnd = new WindowInteropHelper(window).Handle;
            if (hwnd == IntPtr.Zero)
            {
                EventHandler handler = null;
                handler = (sender, e) =>
                {
                    window.SourceInitialized -= handler;
                    SetToolWindow(window, isToolWindow);
                };
                window.SourceInitialized += handler;
                return;
            }
            int style = User32.GetWindowLong(hwnd, WindowLongIndex.EXSTYLE);
            style = isToolWindow
                ? (style | (int)ExtendedWindowStyles.ToolWindow) & ~(int)ExtendedWindowStyles.AppWindow
                : style & ~(int)ExtendedWindowStyles.ToolWindow;
            User32.SetWindowLong(hwnd, WindowLongIndex.EXSTYLE, style);
        }
    }

    public static class BitmapUtils
    {
        /// <summary>A GDI+ bitmap copied from a GDI bitmap handle; the handle stays the caller's.</summary>
        public static Bitmap ConvertHBitmamToBitmap(IntPtr hBitmap)
        {
            return Image.FromHbitmap(hBitmap);
        }

        /// <summary>A frozen WPF bitmap copied from a GDI bitmap handle; the handle stays the caller's.</summary>
        public static BitmapSource ConvertHBitmapToBitmapSource(IntPtr hBitmap)
        {
            BitmapSource source = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            source.Freeze();
            return source;
        }
    }
}
