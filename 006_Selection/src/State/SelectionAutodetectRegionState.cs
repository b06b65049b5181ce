/*
 * Handles the hover phase of region selection: as the pointer moves, the selection area snaps to
 * the object or window under it. The constructor binds view-model commands to the private methods.
 * EnterState shows the selection window and, when a scroll detector or object finder exists,
 * creates a 250 ms one-shot timer. Each change of the window under the pointer restarts that
 * timer, and its tick runs the slower async scroll-direction and object-cache work for that
 * window. A drag past the threshold switches to SelectionDraggingRegionState, and finishing
 * reports the area in screen coordinates.
 */
using System.Windows;
using System.Windows.Threading;
using Selection.UI;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;

// Autodetect refers to auto-detecting a region to create around the mouse pointer

namespace Selection.State
{
    public class SelectionAutodetectRegionState : SelectionState
    {
        private readonly SelectionAutodetectRegionViewModel _viewModel;
        public SelectionAutodetectRegionViewModel ViewModel => _viewModel;

        /// <summary>
        /// This stays null when neither a scroll detector nor an object finder exists, so the ?.
        /// calls make window changes skip deferred detection.
        /// </summary>
        private DispatcherTimer? _deferredWindowChangedTimer;

        public SelectionAutodetectRegionState(RegionSelectionProvider context) : base(context)
        {
            _viewModel = new SelectionAutodetectRegionViewModel
            {
                Common = context.CommonViewModel,
                EnableFullscreenControls = context.SelectionWindowSettings.IsFullscreenAllowed,
                UpdateSelectionAreaForWindowAtPointCommand = new RelayCommand<Point>(UpdateSelectionAreaForWindowAtPoint),
                UpdateSelectionAreaForScreenCommand = new RelayCommand(UpdateSelectionAreaForScreen),
                EnterDraggingRegionSelectionCommand = new RelayCommand<DragThresholdEventArgs>(EnterDraggingRegionSelection),
                FinishSelectWindowCommand = new RelayCommand<bool>(FinishSelectWindow),
                CancelSelectionCommand = new RelayCommand(CancelSelection),
            };
            _viewModel.Scrolling.ScrollCommand = new RelayCommand<ScrollDirections>(Scroll);
            _viewModel.Scrolling.UpdateHighlightingScrollDirectionCommand = new RelayCommand<ScrollDirections>(UpdateHighlightingScrollDirection);
            _viewModel.Scrolling.IsAllowed = context.SelectionWindowSettings.IsScrollingSelectionAllowed;
        }

        public override void EnterState()
        {
            // The view model is attached before the window is shown, so the window opens with this
            // state's bindings; the timing events bracket only the showing.
            CaptureTiming.FireBeginCaptureEvent(CaptureTiming.Event_CaptureWindowShow);
            Context.SelectionWindow.DataContext = _viewModel;
            Context.SelectionWindow.Show();
            CaptureTiming.FireEndCaptureEvent(CaptureTiming.Event_CaptureWindowShow);

            if (Context.ScrollDetector != null || Context.ObjectFinder != null)
            {
                // The timer is created but not started. UpdateSelectionAreaForWindowAtPoint starts
                // it when the pointer reaches a new window.
                _deferredWindowChangedTimer = new DispatcherTimer { Interval = System.TimeSpan.FromMilliseconds(250) };
                _deferredWindowChangedTimer.Tick += _deferredWindowChangedTimer_Tick;
            }
        }

        private async void _deferredWindowChangedTimer_Tick(object? sender, System.EventArgs e)
        {
            // Stopping first makes each window change produce a single tick. The handle is
            // captured before the awaits and compared afterwards, so results for a window the
            // pointer has already left are thrown away.
            _deferredWindowChangedTimer?.Stop();

            var detectHandle = _viewModel.SelectionWindowHandle;
            ScrollDirections dirs = ScrollDirections.None;
            if (Context.ScrollDetector != null)
            {
                try
                {
                    dirs = await Context.ScrollDetector.GetWindowScrollDirectionsAsync(detectHandle);
                    if (_viewModel.SelectionWindowHandle == detectHandle)
                    {
                        _viewModel.Scrolling.Scrollable = dirs;
                    }
                }
                catch (System.OperationCanceledException) { } // HWND was destroyed while awaiting
            }

            // Once the object cache for the window is refreshed, the selection is recomputed at
            // the last pointer position, so detected objects show up without another mouse move.
            if (Context.ObjectFinder != null && _viewModel.SelectionWindowHandle == detectHandle)
            {
                var objectCacheUpdated = await Context.ObjectFinder.UpdateCacheForWindowAsync(detectHandle);
                if (objectCacheUpdated)
                {
                    UpdateSelectionAreaForWindowAtPoint(Context.CommonViewModel.SelectionPoint);
                }
            }
        }

        public override void LeaveState()
        {
            // Stops and unhooks the timer so no further ticks fire after another state takes over
            // the window.
            if (_deferredWindowChangedTimer != null)
            {
                _deferredWindowChangedTimer.Stop();
                _deferredWindowChangedTimer.Tick -= _deferredWindowChangedTimer_Tick;
            }
        }

        private void UpdateSelectionAreaForScreen()
        {
            _viewModel.SelectionArea = _viewModel.Common.SelectionScreenRect;
        }

        private void UpdateSelectionAreaForWindowAtPoint(Point pt)
        {
            // Converts the pointer to screen coordinates and asks WindowFinder for the window
            // there. A non-empty rectangle from the object finder wins over the window's own
            // rectangle. Both the screen-pixel and window-coordinate versions are stored in the
            // view model.
            Point ptScreenCoords = Context.SelectionWindow.WindowToScreen(pt);
            var window = Context.WindowFinder.GetWindowAtPoint(ptScreenCoords);
            Rect selectionAreaInScreenCoords = Rect.Empty;
            if (Context.ObjectFinder != null)
            {
                selectionAreaInScreenCoords = Context.ObjectFinder.GetObjectRectAtPoint(ptScreenCoords, window.HWnd);
            }
            if (selectionAreaInScreenCoords.IsEmpty)
            {
                selectionAreaInScreenCoords = window.Rect;
            }

            var selectionAreaInWindowCoords = Context.SelectionWindow.ScreenToWindow(selectionAreaInScreenCoords);
            // An area as large as the whole virtual screen, such as WindowFinder's fallback when
            // no window contains the point, is replaced by the monitor under the pointer. With two
            // 1920x1080 monitors side by side, a 3840x1080 area becomes the 1920x1080 monitor
            // being pointed at.
            if (selectionAreaInWindowCoords.Width == Context.ScreenFinder.VirtualScreenWidth && selectionAreaInWindowCoords.Height == Context.ScreenFinder.VirtualScreenHeight)
            {
                // For best results, do not allow selection of the whole screen
                selectionAreaInScreenCoords = Context.ScreenFinder.GetScreenRectFromPoint(ptScreenCoords);
                selectionAreaInWindowCoords = Context.SelectionWindow.ScreenToWindow(selectionAreaInScreenCoords);
            }

            _viewModel.SelectionAreaInPixels = new RectangleViewModel(selectionAreaInScreenCoords);
            _viewModel.SelectionArea = new RectangleViewModel(selectionAreaInWindowCoords);

            // Only a change of window resets the scroll directions to None, so stale directions
            // never show for the new window. It also restarts the 250 ms timer, so detection runs
            // 250 ms after the pointer's last window change.
            if (_viewModel.SelectionWindowHandle != window.HWnd)
            {
                _deferredWindowChangedTimer?.Stop();
                _viewModel.SelectionWindowHandle = window.HWnd;
                _viewModel.Scrolling.Scrollable = ScrollDirections.None;
                _deferredWindowChangedTimer?.Start(); // re-detect scroll dirs after a delay
            }
        }

        private void EnterDraggingRegionSelection(DragThresholdEventArgs args)
        {
            // A drag is ignored when region selection is off, and the hover state stays active.
            // Otherwise the drag start position becomes the new state's fixed anchor.
            if (Context.CommonViewModel.IsRegionSelectionAllowed)
            {
                Context.ChangeState(new SelectionDraggingRegionState(Context, args.DragStartPos));
            }
        }

        private void CropSelectionAreaToScreen(ref Rect rectInWindowCoords)
        {
            // Rect.Intersect keeps only the part inside
            // (0,0,VirtualScreenWidth,VirtualScreenHeight), or gives Rect.Empty if there is no
            // overlap. For example, a window at (-8,-8) sized 1936x1096 on a 1920x1080 screen
            // becomes (0,0,1920,1080).
            Rect screenRectInWindowCoords = new Rect(0, 0, Context.ScreenFinder.VirtualScreenWidth, Context.ScreenFinder.VirtualScreenHeight);
            rectInWindowCoords.Intersect(screenRectInWindowCoords);
        }

        private void FinishSelectWindow(bool isFullscreen)
        {
            Rect selectionArea = _viewModel.SelectionArea.Rect;
            CropSelectionAreaToScreen(ref selectionArea);

            // A scrolling capture is reported only when scrolling is allowed, plain region
            // selection is not, and the window has at least one detected scroll direction; it then
            // uses the best available direction. Otherwise a normal selection carries the window
            // handle and the fullscreen flag.
            if (Context.SelectionWindowSettings.IsScrollingSelectionAllowed && !Context.SelectionWindowSettings.IsRegionSelectionAllowed && _viewModel.Scrolling.Scrollable != ScrollDirections.None)
            {
                Context.OnSelectionCompleted(new SelectionScrollingEventArgs(Context.SelectionWindow.WindowToScreen(selectionArea), 
                    _viewModel.SelectionWindowHandle, _viewModel.Scrolling.BestAvailableScrollDirection));
            }
            else
            {
                Context.OnSelectionCompleted(new SelectionEventArgs(Context.SelectionWindow.WindowToScreen(selectionArea), 
                    _viewModel.SelectionWindowHandle, isFullscreen));
            }
        }

        private void CancelSelection()
        {
            Context.OnSelectionCanceled();
        }

        private void UpdateHighlightingScrollDirection(ScrollDirections scroll)
        {
            _viewModel.Scrolling.HighlightingScrollDirections = scroll;
        }

        private bool CanScroll(ScrollDirections scroll)
        {
            // Scrollable is a flags value, so a request succeeds only when all of its bits were
            // detected for the current window.
            return _viewModel.Scrolling.Scrollable.HasFlag(scroll);
        }

        private void Scroll(ScrollDirections scroll)
        {
            // Requests for directions the window cannot scroll are ignored, and the state stays
            // active.
            if (CanScroll(scroll))
            {
                Context.OnSelectionCompleted(new SelectionScrollingEventArgs(Context.SelectionWindow.WindowToScreen(_viewModel.SelectionArea.Rect), _viewModel.SelectionWindowHandle, scroll));
            }
        }
    }
}
