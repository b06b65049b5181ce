using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.IUE
{
    public class CoachmarkWpfPopup : CoachmarkPopup
    {
        public static readonly DependencyProperty IsTopmostProperty = DependencyProperty.Register(
            nameof(IsTopmost), typeof(bool), typeof(CoachmarkWpfPopup),
            new FrameworkPropertyMetadata(false, OnIsTopmostChanged));
        
        /// <summary>
        /// WS_EX_TOPMOST bit of the extended window style.
        /// </summary>
        private const uint WS_EX_TOPMOST = 0x8;
        private bool _alreadyLoaded;
        private Window? _parentWindow;

        public bool IsTopmost
        {
            get => (bool) GetValue(IsTopmostProperty);
            set => SetValue(IsTopmostProperty, value);
        }

        public CoachmarkWpfPopup()
        {
            Loaded += OnPopupLoaded;
            Unloaded += OnPopupUnloaded;
        }

        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {
            // Guards against the handlers being hooked twice on the parent window if Loaded fires
            // again.
            if (_alreadyLoaded)
            {
                // leaving this as a basic check, but it's unclear why this should ever get hit twice.
                return;
            }

            _alreadyLoaded = true;
            // Registered with handledEventsToo set to true, so clicks that child controls already
            // handled still raise the popup.
            Child?.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnChildPreviewMouseLeftButtonDown), true);

            // With no parent window, activation and move tracking are skipped, but topmost can
            // still be set by clicks and the property.
            _parentWindow = Window.GetWindow(this);
            if (_parentWindow == null)
            {
                return;
            }

            _parentWindow.Activated += OnParentWindowActivated;
            _parentWindow.Deactivated += OnParentWindowDeactivated;
            _parentWindow.LocationChanged += OnParentWindowLocationChanged;
        }

        private void OnParentWindowLocationChanged(object? sender, EventArgs e)
        {
            // if the coachmarks ignores this, and the window moves.
            // the popup positions will be wrong if the popup doesn't get 
            // forced to recalc its rect. The same is true for other window changing events, I
            // chose this one since it's the one that impacts us, but should be added to the other changing events.
            HorizontalOffset += .1;
            HorizontalOffset -= .1;
        }

        private void OnPopupUnloaded(object sender, RoutedEventArgs e)
        {
            _alreadyLoaded = false;
            Child?.RemoveHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnChildPreviewMouseLeftButtonDown));
            if (_parentWindow == null)
            {
                return;
            }

            _parentWindow.Activated -= OnParentWindowActivated;
            _parentWindow.Deactivated -= OnParentWindowDeactivated;
            _parentWindow.LocationChanged -= OnParentWindowLocationChanged;
        }

        private void OnParentWindowActivated(object? sender, EventArgs e)
        {
            SetTopmostState(true);
        }

        private void OnParentWindowDeactivated(object? sender, EventArgs e)
        {
            // this means if we ever want, always topmost popup, this won't break.
            if (!IsTopmost)
            {
                // When IsTopmost is set, the popup stays topmost after the parent loses focus.
                SetTopmostState(IsTopmost);
            }
        }

        private void OnChildPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // This allows us to bypass all the front-backness when interacting with popup.
            // Technically, the IsTopmost = false on clicking outside of the popup isn't done correctly and you can see that.
            SetTopmostState(true);

            if (_parentWindow == null)
            {
                return;
            }

            // and we don't want to interrupt the current focusing behaviors, so only do stuff if coachmarks not ignoring window events
            if (!_parentWindow.IsActive && !IsTopmost)
            {
                _parentWindow.Activate();
            }
        }

        private static void OnIsTopmostChanged(DependencyObject obj, DependencyPropertyChangedEventArgs e)
        {
            var popup = (CoachmarkWpfPopup) obj;
            popup.SetTopmostState(popup.IsTopmost);
        }

        protected override void OnOpened(EventArgs e)
        {
            SetTopmostState(IsTopmost);
            base.OnOpened(e);
        }

        private void SetTopmostState(bool isTop)
        {
            if (Child == null)
            {
                // Popup not yet initialized
                return;
            }

            // The popup's HWND exists only once it has been shown; before that there is nothing to
            // change.
            if (!(PresentationSource.FromVisual(Child) is HwndSource hwnd))
            {
                return;
            }

            var hWnd = hwnd.Handle;
            var isCurrentlyTopmost = (User32.GetWindowLong(hWnd, WindowLongIndex.ExtendedStyle) & WS_EX_TOPMOST) > 0;

            // Skips the SetWindowPos calls when the window already has the requested state.
            if (isTop == isCurrentlyTopmost)
            {
                return;
            }

            var rect = new RECT();
            if (!User32.GetWindowRect(hWnd, out rect))
            {
                return;
            }

            // Only the z-order changes: no move, size, redraw, activation or owner reordering.
            const SetWindowPosFlags flags = SetWindowPosFlags.NOSIZE | SetWindowPosFlags.NOMOVE |
                                            SetWindowPosFlags.NOREDRAW | SetWindowPosFlags.NOACTIVATE |
                                            SetWindowPosFlags.NOOWNERZORDER | SetWindowPosFlags.NOSENDCHANGING;
            if (isTop)
            {
                User32.SetWindowPos(hWnd, SetWindowPosInsertAfter.TOPMOST, rect.Left, rect.Top,
                    (int) Width, (int) Height, flags);
            }
            else
            {
                // Clearing topmost alone does not lower the window, so it is sent to the bottom,
                // then to the top of the non-topmost band, before NOTOPMOST is applied.
                User32.SetWindowPos(hWnd, SetWindowPosInsertAfter.BOTTOM, rect.Left, rect.Top,
                    (int) Width, (int) Height, flags);
                User32.SetWindowPos(hWnd, SetWindowPosInsertAfter.TOP, rect.Left, rect.Top,
                    (int) Width, (int) Height, flags);
                User32.SetWindowPos(hWnd, SetWindowPosInsertAfter.NOTOPMOST, rect.Left, rect.Top,
                    (int) Width, (int) Height, flags);
            }
        }
    }
}
