/*
 * Auto-scrolls a ScrollViewer during a drag-and-drop that was started inside it. Each
 * PreviewQueryContinueDrag checks whether the pointer is above or below the viewer and whether
 * there is still room to scroll that way. If so, it records the direction and enables a timer;
 * otherwise it stops the timer. Every tick then shifts the vertical offset by 10 units in the
 * recorded direction.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.Behaviors {
    public class DragScrollScrollviewerBehavior : Behavior<ScrollViewer> {
        private enum ScrollDirection {
            Up,
            Down,
        }

        /// <summary>
        /// Written by the drag handler and read by the timer tick.
        /// </summary>
        private ScrollDirection _direction;
        private DispatcherTimer _scrollTimer;

        protected override void OnAttached() {
            _scrollTimer = new DispatcherTimer();
            _scrollTimer.Tick += _scrollTimer_Tick;
            // At 30 ms per tick and 10 units per step, scrolling runs at about 333 units per
            // second.
            _scrollTimer.Interval = TimeSpan.FromMilliseconds(30);
            AssociatedObject.PreviewQueryContinueDrag += AssociatedObject_PreviewQueryContinueDrag;
        }

        protected override void OnDetaching() {
            _scrollTimer.IsEnabled = false;
            AssociatedObject.PreviewQueryContinueDrag -= AssociatedObject_PreviewQueryContinueDrag;
        }

        private void AssociatedObject_PreviewQueryContinueDrag(object sender, QueryContinueDragEventArgs e) {
            // The screen position is converted into viewer coordinates, so a negative Y means the
            // pointer is above the top edge.
            var point = AssociatedObject.PointFromScreen(MouseUtils.GetMousePosition());
            if (point.Y < 0 && AssociatedObject.VerticalOffset > 0) {
                _direction = ScrollDirection.Up;
                _scrollTimer.IsEnabled = true;
            }
            else if (point.Y > AssociatedObject.RenderSize.Height &&
                AssociatedObject.ScrollableHeight > AssociatedObject.VerticalOffset) {
                _direction = ScrollDirection.Down;
                _scrollTimer.IsEnabled = true;
            }
            else {
                _scrollTimer.IsEnabled = false;
            }
        }
        private void _scrollTimer_Tick(object sender, EventArgs e) {
            // Stops the timer once the left button is up; this tick still scrolls one more step.
            if (Mouse.LeftButton != MouseButtonState.Pressed) {
                _scrollTimer.IsEnabled = false;
            }
            if (_direction == ScrollDirection.Up) {
                AssociatedObject.ScrollToVerticalOffset(AssociatedObject.VerticalOffset - 10);
            }
            else {
                AssociatedObject.ScrollToVerticalOffset(AssociatedObject.VerticalOffset + 10);
            }
        }
    }
}
