using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// UI-thread and rendering helpers.
    /// </summary>
    public static class UtilityMethods
    {
        /// <summary>
        /// Runs the action on the application's UI thread: at once when already there or when no
        /// application runs, otherwise queued, or waited for when wait is true.
        /// </summary>
        public static void CallOnUIThread(Action action, bool wait = false)
        {
            var dispatcher = Application.Current?.Dispatcher;
            if (dispatcher == null || dispatcher.CheckAccess())
            {
                action();
            }
            else if (wait)
            {
                dispatcher.Invoke(action);
            }
            else
            {
                dispatcher.BeginInvoke(action);
            }
        }

        public static (double DpiX, double DpiY) GetDpiOfVisual(Visual visual)
        {
            DpiScale dpi = VisualTreeHelper.GetDpi(visual);
            return (dpi.PixelsPerInchX, dpi.PixelsPerInchY);
        }

        /// <summary>
        /// Renders the element at the given resolution, at its current size.
        /// </summary>
        public static BitmapSource RenderVisualAsBitmap(FrameworkElement element, double dpiX, double dpiY)
        {
            int width = Math.Max(1, (int)Math.Ceiling(element.ActualWidth * dpiX / 96.0));
            int height = Math.Max(1, (int)Math.Ceiling(element.ActualHeight * dpiY / 96.0));
            var bitmap = new RenderTargetBitmap(width, height, dpiX, dpiY, PixelFormats.Pbgra32);
            bitmap.Render(element);
            bitmap.Freeze();
            return bitmap;
        }
    }

    /// <summary>
    /// Lets queued UI work run while a caller waits on the UI thread.
    /// </summary>
    public static class UIMessageProcessor
    {
        /// <summary>
        /// Processes the UI thread's queued messages for the given number of milliseconds.
        /// </summary>
        public static void ProcessUIMessages(int milliseconds)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end)
            {
                DoEvents();
                System.Threading.Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Processes the messages queued now, down to background priority.
        /// </summary>
        public static void DoEvents()
        {
            var frame = new System.Windows.Threading.DispatcherFrame();
            System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Background,
                new Action(() => frame.Continue = false));
            System.Windows.Threading.Dispatcher.PushFrame(frame);
        }
    }

    /// <summary>
    /// The product's title as shown to the user.
    /// </summary>
    public static class Constants
    {
        public const string SnagitTitle = SnagitVersionConstants.ProductName;
    }

    /// <summary>
    /// Keeps the WPF dispatcher alive through the Win32 errors that window handles and rendering
    /// can raise; other exceptions go on as unhandled.
    /// </summary>
    public static class Win32ExceptionHandler
    {
        public static void OnException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            if (e.Exception is System.ComponentModel.Win32Exception || e.Exception is System.Runtime.InteropServices.COMException)
            {
                System.Diagnostics.Trace.WriteLine("Win32 exception handled: " + e.Exception.Message);
                e.Handled = true;
            }
        }
    }
}
