/*
 * Places a popup centred horizontally under its target, with a fallback position above it, each
 * VerticalOffset away. While the behavior is attached, the popup uses custom placement, and its
 * previous mode is put back on detach. WPF tries the returned candidates in order and uses the
 * first that fits on screen.
 */
using System.Windows;
using System.Windows.Controls.Primitives;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors {
    public sealed class BottomTopCustomPopupPlacementBehavior : Behavior<Popup> {
        /// <summary>
        /// Saved in OnAttached so OnDetaching can restore what the popup had before.
        /// </summary>
        private PlacementMode _oldPlacement;

        protected override void OnAttached() {
            _oldPlacement = AssociatedObject.Placement;
            AssociatedObject.Placement = PlacementMode.Custom;
            AssociatedObject.CustomPopupPlacementCallback +=
                CustomPopupPlacementCallback;
        }

        public int VerticalOffset { get;  set; }

        protected override void OnDetaching() {
            AssociatedObject.Placement = _oldPlacement;
            AssociatedObject.CustomPopupPlacementCallback -=
                CustomPopupPlacementCallback;
        }

        private CustomPopupPlacement[] CustomPopupPlacementCallback(Size popupSize, Size targetSize, Point offset) {
            // The child's actual size plus its margins replaces the size WPF passed in, so the
            // margins count toward centring and the above-target offset.
            if (AssociatedObject.Child is FrameworkElement child) {
                popupSize = new Size(
                    child.ActualWidth + child.Margin.Left + child.Margin.Right,
                    child.ActualHeight + child.Margin.Top + child.Margin.Bottom);
            }
            // Centres the popup on the target. For example, a target 100 wide and a popup 40 wide
            // give 30; a popup 160 wide gives -30, overhanging both sides equally.
            var xOffset = targetSize.Width / 2 - popupSize.Width / 2;
            // Points are relative to the target's top-left. With a target 30 high, a popup 50 high
            // and VerticalOffset 4, the first candidate has y = 34, and the fallback has y = -54,
            // so its bottom edge sits 4 above the target.
            return new[]
            {
                new CustomPopupPlacement(new Point(xOffset, targetSize.Height + VerticalOffset), PopupPrimaryAxis.Vertical),
                new CustomPopupPlacement(new Point(xOffset, -(popupSize.Height + VerticalOffset)), PopupPrimaryAxis.Vertical)
            };
        }
    }
}
