/*
 * Positions an element once on attach so that it spans the primary screen's width. Its top margin
 * starts VerticalProportion of the way down that screen. Pixel sizes from the screen are divided
 * by the system DPI scale to get WPF units, and the margin subtracts the VirtualScreen origin.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using MonitorAware.Models;
using System.Windows.Forms;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.Behaviors {
    public class CenterOnPrimaryScreenBehavior : Behavior<FrameworkElement> {

        public double VerticalProportion {
            get => (double)GetValue (VerticalProportionProperty);
            set => SetValue(VerticalProportionProperty, value);
        }

        /// <summary>
        /// Default is 1, and every value passes through CoerceProportion, so the property stays
        /// within 0 to 1.
        /// </summary>
        public static readonly DependencyProperty VerticalProportionProperty =
            DependencyProperty.Register("VerticalProportion", typeof(double), typeof(CenterOnPrimaryScreenBehavior), 
                new PropertyMetadata(1d, null, CoerceProportion));

        protected override void OnAttached() {
            // Runs only at attach; the property has no change callback, so a later
            // VerticalProportion change doesn't move the element.
            CenterOnPrimaryScreen(AssociatedObject);
        }

        private void CenterOnPrimaryScreen(FrameworkElement element) {
            if (element == null) {
                return;
            }

            // With no primary screen, the empty rectangle gives zero width and zero vertical
            // offset.
            var bounds = Screen.PrimaryScreen?.Bounds ?? System.Drawing.Rectangle.Empty;
            var dpi = DpiChecker.GetSystemDpi();
            // For example, at 192 DPI the scale is 2, and a 1080-pixel screen with proportion 0.5
            // gives an offset of 1080 * 0.5 / 2 = 270 units.
            var dpiScale = (dpi.X / 96);
            var progressIndicatorVerticalOffset = bounds.Height * VerticalProportion / dpiScale;
            element.Margin = new Thickness(-VirtualScreen.Left, -VirtualScreen.Top + progressIndicatorVerticalOffset,
                0, 0);
            element.Width = bounds.Width / dpiScale;
        }

        private static object CoerceProportion(DependencyObject d, object baseValue) {
            // Clamps to 0..1: -0.2 becomes 0, 1.5 becomes 1, and a null base value becomes 1.
            var proportion = ((double?)baseValue) ?? 1.0;
            return proportion < 0 ? 0 : proportion > 1 ? 1 : proportion;
        }
    }
}
