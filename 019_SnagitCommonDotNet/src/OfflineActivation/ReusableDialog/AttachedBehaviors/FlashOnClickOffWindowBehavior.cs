/*
 * Attaches to a window and recolours a chosen shape whenever the window's frame turns active or
 * inactive. The hook can only be added once a native window handle exists, so OnAttached waits for
 * SourceInitialized before it hooks WndProc. WndProc then watches for WM_NCACTIVATE and fills
 * FlashShape with ActiveBrush or InactiveBrush to match.
 */
using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.AttachedBehaviors
{
    public class FlashOnClickOffWindowBehavior : Behavior<Window>
    {
        public static readonly DependencyProperty FlashShapeProperty =
            DependencyProperty.Register(
                "FlashShape",
                typeof(Shape),
                typeof(FlashOnClickOffWindowBehavior)
            );

        /// <summary>
        /// Both brushes default to black, so the fill shows no visible change until a caller sets
        /// at least one of them.
        /// </summary>
        public static readonly DependencyProperty ActiveBrushProperty =
            DependencyProperty.Register(
                "ActiveBrush",
                typeof(SolidColorBrush),
                typeof(FlashOnClickOffWindowBehavior),
                    new PropertyMetadata(new SolidColorBrush(Colors.Black))
            );

        public static readonly DependencyProperty InactiveBrushProperty =
            DependencyProperty.Register(
                "InactiveBrush",
                typeof(SolidColorBrush),
                typeof(FlashOnClickOffWindowBehavior),
                    new PropertyMetadata(new SolidColorBrush(Colors.Black))
            );

        /// <summary>
        /// The window has no native handle yet when the behavior attaches, so hooking is deferred
        /// to SourceInitialized, the first point where WindowInteropHelper yields a non-zero
        /// handle.
        /// </summary>
        protected override void OnAttached()
        {
            AssociatedObject.SourceInitialized += OnSourceInitialized;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.SourceInitialized -= OnSourceInitialized;
        }

        public Shape FlashShape
        {
            get { return (Shape)GetValue(FlashShapeProperty); }
            set { SetValue(FlashShapeProperty, value); }
        }

        public SolidColorBrush ActiveBrush
        {
            get { return (SolidColorBrush)GetValue(ActiveBrushProperty); }
            set { SetValue(ActiveBrushProperty, value); }
        }

        public SolidColorBrush InactiveBrush
        {
            get { return (SolidColorBrush)GetValue(InactiveBrushProperty); }
            set { SetValue(InactiveBrushProperty, value); }
        }

        private void OnSourceInitialized(object sender, EventArgs e)
        {
            // A zero handle means there is no HwndSource to hook, and in that case no messages are
            // observed.
            var hwnd = new WindowInteropHelper(AssociatedObject).Handle;

            if (hwnd != IntPtr.Zero)
            {
                var windowSource = HwndSource.FromHwnd(hwnd);
                windowSource?.AddHook(WndProc);
            }
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            const int WM_NCACTIVATE = 0x0086;

            if (msg == WM_NCACTIVATE)
            {
                // For WM_NCACTIVATE, a non-zero wParam means the frame is drawn as active and zero
                // means inactive.
                var active = (wParam != IntPtr.Zero);

                FlashShape.Fill = active ? ActiveBrush : InactiveBrush;
            }

            // The code leaves handled false and returns zero, so the message still goes through
            // the window's normal processing after the fill changes.
            return IntPtr.Zero;
        }
    }
}
