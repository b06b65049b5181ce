using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;
using System.Windows.Input;
using ObsaDex.Win32;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.IUE
{
    /// <summary>
    /// A coachmark popup hosted over a native MFC window. It copies the owner's activation, hiding
    /// and movement by hand, because WPF placement doesn't track that window.
    /// </summary>
    public class CoachmarkMfcPopup : CoachmarkPopup
    {
        private const uint WS_EX_TOPMOST = 0x00000008;

        private static readonly Utilities.IParentWindowWrapper ParentWindow;

        /// <summary>
        /// Resolved once for all instances. The container must be ready before the first popup is
        /// created.
        /// </summary>
        static CoachmarkMfcPopup()
        {
            ParentWindow = Dependency.DependencyContainer.Resolve<Utilities.IParentWindowWrapper>();
        }

        public CoachmarkMfcPopup()
        {
            Placement = PlacementMode.Custom;
            AllowsTransparency = true;

            Loaded += OnPopupLoaded;
            Opened += OnPopupOpened;
            Closed += OnPopupClosed;
        }

        private void OnPopupClosed(object sender, EventArgs eventArgs)
        {
            ParentWindow.WindowActivated -= OnParentWindowActivated;
            ParentWindow.WindowHidden -= OnParentWindowHidden;
            ParentWindow.WindowPositionChanged -= OnParentWindowPositionChanged;
        }

        private void OnPopupLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= OnPopupLoaded;
            // handledEventsToo is true so the click is seen even when a child control has already
            // handled it.
            Child?.AddHandler(PreviewMouseLeftButtonDownEvent, new MouseButtonEventHandler(OnChildPreviewMouseLeftButtonDown), true);
        }

        private void OnPopupOpened(object sender, EventArgs eventArgs)
        {
            // These handlers are attached per instance to a static source only while the popup is
            // open, and are removed when it closes.
            ParentWindow.WindowActivated -= OnParentWindowActivated;
            ParentWindow.WindowHidden -= OnParentWindowHidden;
            ParentWindow.WindowPositionChanged -= OnParentWindowPositionChanged;
            ParentWindow.WindowActivated += OnParentWindowActivated;
            ParentWindow.WindowHidden += OnParentWindowHidden;
            ParentWindow.WindowPositionChanged += OnParentWindowPositionChanged;

            // The topmost state is synced on open, since the activation event may have fired
            // earlier.
            SetTopmostState(ParentWindow.IsActive);
        }

        private void OnParentWindowActivated(object sender, Utilities.WindowActivatedEventArgs e)
        {
            SetTopmostState(e.Activated);
        }

        private void OnParentWindowHidden(object sender, EventArgs e)
        {
            ShowHide(false);
        }

        private void OnParentWindowPositionChanged(object sender, Utilities.WindowPositionChangedEventArgs e)
        {
            if (!IsOpen)
            {
                return;
            }

            if (e.IsMinimized)
            {
                ShowHide(false);
                return;
            }

            ShowHide(true);

            // This forces a repositioning of the popup to match the host window's movement. This
            // is required because in many cases the parent window is a native MFC window, so the host window
            // is essentially 'orphaned' and doesn't track movement of the parent window.
            //
            // Removing this causes the popup to stay where it was last shown instead of tracking movement
            // of the main window (despite its placement target parent!?)
            HorizontalOffset += 0.1;
            // The nudge is net zero, so the offset itself is left unchanged.
            HorizontalOffset -= 0.1;
        }

        private void OnChildPreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if (!(Child != null && PresentationSource.FromVisual(Child) is HwndSource childHwndSource))
            {
                return;
            }

            // For MFC Snagit compat since the MFC menu will try to steal focus if we let it
            IntPtr parentHwnd = User32.GetWindow(childHwndSource.Handle, GetWindowCmd.GW_OWNER);
            if (parentHwnd != IntPtr.Zero)
            {
                User32.SetForegroundWindow(parentHwnd);
                User32.SetActiveWindow(parentHwnd);
            }
        }

        private void SetTopmostState(bool isTop)
        {
            if (!(Child != null && PresentationSource.FromVisual(Child) is HwndSource childHwndSource))
            {
                return;
            }

            IntPtr hWnd = childHwndSource.Handle;

            // Reads only the topmost bit of the extended style.
            long translucentState = User32.GetWindowLong(hWnd, WindowLongIndex.GWL_EXSTYLE) &
                               WS_EX_TOPMOST;

            bool currentlyTopmost = (translucentState != 0);
            // Returns early when the state already matches, which avoids needless z-order changes
            // on repeated activation events.
            if (isTop == currentlyTopmost)
            {
                return;
            }

            if (!User32.GetWindowRect(hWnd, out RECT childRect))
            {
                return;
            }

            if (isTop)
            {
                // looks like CS assumes this window is a dropdown/popup so it won't make it top most unless
                // it's parent is also top most...
                ShowHide(true);

                const SetWindowPosFlags flags =
                    SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOREDRAW | SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER | SetWindowPosFlags.SWP_NOSENDCHANGING;

                // The flags keep size, position, activation and owner z-order unchanged. Only the
                // insert-after slot takes effect, and the rectangle and size arguments are
                // ignored.
                User32.SetWindowPos(
                    hWnd,
                    SetWindowPosInsertAfter.HWND_TOPMOST,
                    childRect.Left,
                    childRect.Top,
                    (int)Width,
                    (int)Height,
                    flags);

                return;
            }

            // For whatever reason, CS creates this window and fails to place it at the MSB's level.
            // This workaround seems to allow it to behave (for the most part) properly.

            {
                const SetWindowPosFlags flags =
                    SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOREDRAW | SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER | SetWindowPosFlags.SWP_NOSENDCHANGING;

                // Sending the window to the bottom and then back to the top resets its place among
                // non-topmost windows before topmost is cleared.
                User32.SetWindowPos(
                    hWnd,
                    SetWindowPosInsertAfter.HWND_BOTTOM,
                    childRect.Left,
                    childRect.Top,
                    (int)Width,
                    (int)Height,
                    flags);

                User32.SetWindowPos(
                    hWnd,
                    SetWindowPosInsertAfter.HWND_TOP,
                    childRect.Left,
                    childRect.Top,
                    (int)Width,
                    (int)Height,
                    flags);
            }

            {
                const SetWindowPosFlags flags =
                    SetWindowPosFlags.SWP_NOSIZE | SetWindowPosFlags.SWP_NOMOVE |
                    SetWindowPosFlags.SWP_NOREDRAW | SetWindowPosFlags.SWP_NOACTIVATE |
                    SetWindowPosFlags.SWP_NOOWNERZORDER | SetWindowPosFlags.SWP_NOSENDCHANGING;

                // Clears topmost last, so the popup no longer floats over other applications while
                // the host is inactive.
                User32.SetWindowPos(
                    hWnd,
                    SetWindowPosInsertAfter.HWND_NOTOPMOST,
                    childRect.Left,
                    childRect.Top,
                    (int)Width,
                    (int)Height,
                    flags);
            }
        }

        private void ShowHide(bool show)
        {
            // Only changes the child's visibility. The popup itself stays open, so it can reappear
            // without being reopened.
            if (!IsOpen || Child == null)
            {
                return;
            }

            Visibility newVis = show ? Visibility.Visible : Visibility.Hidden;
            if (Child.Visibility == newVis)
            {
                return;
            }

            Child.Visibility = newVis;
            if (!show)
            {
                // Pumps pending messages so that the hide is processed right away rather than
                // after the current handler returns.
                Utilities.UIMessageProcessor.DoEvents();
            }
        }
    }
}
