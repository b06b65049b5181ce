/*
 * Lets the arrow keys move the mouse pointer while the window receives key input. The first arrow
 * press moves the pointer at once and starts a timer at 250 ms. Each tick moves it again and sets
 * the interval to 25 ms, which acts like key repeat. The timer stops when a key-up leaves no arrow
 * key held. Holding either Alt key moves 10 pixels per step instead of 1. Opposite arrows held
 * together cancel each other on that axis.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Xaml.Behaviors;
using ObsaDex.Win32;

namespace Selection.UI
{
    class ArrowKeysToMousePositionBehavior : Behavior<Window>
    {
        private const int SmallPixelChange = 1;
        private const int LargePixelChange = 10;
        private readonly DispatcherTimer _timer = new DispatcherTimer();
        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.PreviewKeyDown += AssociatedObject_PreviewKeyDown;
            AssociatedObject.PreviewKeyUp += AssociatedObject_PreviewKeyUp;

            _timer.Tick += _timer_Tick;
        }

        void _timer_Tick(object sender, System.EventArgs e)
        {
            UpdateMousePositionFromArrowKeyState();
            // After the first tick the interval drops from 250 ms to 25 ms. It returns to 250 ms
            // only when the timer is started again by a key-down.
            _timer.Interval = System.TimeSpan.FromMilliseconds(25);
        }

        private void UpdateMousePositionFromArrowKeyState()
        {
            Point cur = MouseUtils.GetMousePosition();
            Point next = cur;

            var up = Keyboard.IsKeyDown(Key.Up);
            var down = Keyboard.IsKeyDown(Key.Down);
            var left = Keyboard.IsKeyDown(Key.Left);
            var right = Keyboard.IsKeyDown(Key.Right);

            // Either Alt key selects the large step.
            var pixels = Keyboard.IsKeyDown(Key.LeftAlt) || Keyboard.IsKeyDown(Key.RightAlt) ? LargePixelChange : SmallPixelChange;

            if (up && !down)
                next.Y -= pixels;
            else if (down && !up)
                next.Y += pixels;

            if (left && !right)
                next.X -= pixels;
            else if (right && !left)
                next.X += pixels;

            // The position is not set when nothing changed, for example with Up and Down both
            // held.
            if (cur != next)
                MouseUtils.SetMousePosition(next);
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.PreviewKeyDown -= AssociatedObject_PreviewKeyDown;
            AssociatedObject.PreviewKeyUp -= AssociatedObject_PreviewKeyUp;

            _timer.Stop();
            _timer.Tick -= _timer_Tick;
        }

        private bool isAnyArrowKeyDown()
        {
            return Keyboard.IsKeyDown(Key.Up) ||
                Keyboard.IsKeyDown(Key.Down) ||
                Keyboard.IsKeyDown(Key.Left) ||
                Keyboard.IsKeyDown(Key.Right);
        }

        private void AssociatedObject_PreviewKeyUp(object sender, KeyEventArgs e)
        {
            // This reads the live keyboard state instead of e.Key, so releasing one arrow while
            // another is still held keeps the movement going.
            if (!isAnyArrowKeyDown())
            {
                _timer.Stop();
            }
        }

        private void AssociatedObject_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // The IsEnabled check stops the operating system's key auto-repeat from restarting the
            // timer and resetting the 250 ms delay.
            if (!_timer.IsEnabled && isAnyArrowKeyDown())
            {
                UpdateMousePositionFromArrowKeyState();
                _timer.Interval = System.TimeSpan.FromMilliseconds(250);
                _timer.Start();
            }
        }
    }
}
