/*
 * Handles the drag phase of region selection: the point where the drag began is a fixed anchor,
 * and each pointer move rebuilds the rectangle from it. UpdateSelectionArea applies the
 * aspect-ratio lock, then guideline snapping, then a one-pixel minimum size. It then publishes the
 * area in both window and screen coordinates. Guideline snapping uses lock and unlock hysteresis
 * kept in the view model. Finishing reports the area in screen coordinates, while cancelling goes
 * back to a new SelectionAutodetectRegionState rather than ending the selection.
 */
using System.Windows;
using Selection.UI;
using WPFCommonControls.ViewModels;

namespace Selection.State
{
    public class SelectionDraggingRegionState : SelectionState
    {
        private readonly SelectionDraggingRegionViewModel _viewModel;

        // everything else is measured in screen pixels but this is used for defining allowable selection area
        private static readonly Size MinimumSize = new Size(1, 1);

        public SelectionDraggingRegionViewModel ViewModel => _viewModel;

        /// <summary>
        /// These thresholds give snapping hysteresis. An unlocked guide locks once its distance
        /// drops below 4, and a locked one releases only above 20, so the rectangle does not
        /// flicker between snapped and free near a guide.
        /// </summary>
        private const int lockingThreshold = 4;
        private const int unlockingThreshold = 20;
        /// <summary>
        /// This value is passed to FindClosestResolutionByDistance when no aspect ratio is locked.
        /// </summary>
        private const double thresholdPercent = 0.20;
        private readonly Guidelines _guidelines = new Guidelines();

        public SelectionDraggingRegionState(RegionSelectionProvider context, Point selectionAnchorPoint) : base(context)
        {
            _viewModel = new SelectionDraggingRegionViewModel
            {
                Common = context.CommonViewModel,
                SelectionAnchorPoint = selectionAnchorPoint,
                SelectionArea = new RectangleViewModel(new Rect(selectionAnchorPoint, selectionAnchorPoint)),
                UpdateSelectionAreaCommand = new WPFCommonViewModel.Command.RelayCommand<Point>(pt => UpdateSelectionArea(pt)),
                FinishRegionSelectionCommand = new WPFCommonViewModel.Command.RelayCommand(FinishRegionSelection),
                CancelRegionSelectionCommand = new WPFCommonViewModel.Command.RelayCommand(CancelRegionSelection),
                UpdateRegionLockingAspectRatioCommand = new WPFCommonViewModel.Command.RelayCommand<AspectRatio>(UpdateRegionLockingAspectRatio),
            };
        }

        public override void EnterState()
        {
            Context.SelectionWindow.DataContext = _viewModel;
        }

        public override void LeaveState()
        {
        }

        private void UpdateSelectionArea(Point pt)
        {
            // Rect(Point, Point) normalizes the corners, so dragging up or left still gives a
            // positive size with the anchor at one corner.
            var selectionRect = new Rect(_viewModel.SelectionAnchorPoint, pt);

            AdjustSelectionAreaForAspectRatioLocking(ref selectionRect, _viewModel.SelectionAnchorPoint, pt);

            UpdateGuidelines(ref selectionRect, _viewModel.SelectionAnchorPoint, pt);

            // The 1x1 screen-pixel minimum is converted to window units. Raising Width and Height
            // keeps X and Y, so the minimum grows right and down.
            var minSize = Context.SelectionWindow.ScreenToWindow(MinimumSize);
            selectionRect.Width = System.Math.Max(minSize.Width, selectionRect.Width);
            selectionRect.Height = System.Math.Max(minSize.Height, selectionRect.Height);

            var selectionRectInScreenCoords = Context.SelectionWindow.WindowToScreen(selectionRect);

            _viewModel.SelectionArea = new RectangleViewModel(selectionRect);
            _viewModel.SelectionAreaInPixels = new RectangleViewModel(selectionRectInScreenCoords);
        }

        /// <summary>
        /// When the rectangle is wider than tall, height is derived from width; otherwise,
        /// including a square, width is derived from height. Moving Y or X keeps the anchor on the
        /// rectangle's edge when the drag went up or left. With anchor (100,100), pointer (260,40)
        /// and a ratio of 2, the rect (100,40,160,60) gets height 80 and Y 20.
        /// </summary>
        private void AdjustSelectionAreaForAspectRatioLocking(ref Rect rect, Point anchorPoint, Point pt)
        {
            if (_viewModel.RegionLockingAspectRatio != AspectRatio.AspectRatioNone)
            {
                if (rect.Width > rect.Height)
                {
                    // horizontal rect, change height based on width
                    rect.Height = rect.Width / _viewModel.RegionLockingAspectRatio.Ratio();
                    if (pt.Y < anchorPoint.Y)
                    {
                        // draged in negative Y direction
                        rect.Y = anchorPoint.Y - rect.Height;
                    }
                }
                else
                {
                    // vertical rect, change width based on height
                    rect.Width = rect.Height * _viewModel.RegionLockingAspectRatio.Ratio();
                    if (pt.X < anchorPoint.X)
                    {
                        // draged in negative X direction
                        rect.X = anchorPoint.X - rect.Width;
                    }
                }
            }
        }

        private void UpdateGuidelines(ref Rect selectionRect, Point anchorPoint, Point pt)
        {
            // Guidelines are cleared and the rectangle is left as it is when guidelines are not
            // allowed. The same happens when they are neither switched on nor needed by an
            // aspect-ratio lock.
            if ((!Context.CommonViewModel.IsGuidelinesEnabled && _viewModel.RegionLockingAspectRatio == AspectRatio.AspectRatioNone) ||
                !Context.SelectionWindowSettings.IsGuidelinesAllowed)
            {
                _viewModel.Guidelines.ClosestResolution = null;
                return;
            }

            GuidelineResolution? guide = null;
            var selectionSizeInScreenCoords = Context.SelectionWindow.WindowToScreen(selectionRect.Size);
            // Without a locked ratio, the closest resolution is found by distance using
            // thresholdPercent. With a locked ratio, the unlocking threshold is passed only while
            // already locked, and 0 otherwise.
            guide = _viewModel.RegionLockingAspectRatio == AspectRatio.AspectRatioNone ?
                        _guidelines.FindClosestResolutionByDistance(selectionSizeInScreenCoords, thresholdPercent) :
                        _guidelines.FindClosestResolutionForLockedAspectRatio(selectionSizeInScreenCoords, _viewModel.RegionLockingAspectRatio, _viewModel.Guidelines.IsLocked ? unlockingThreshold : 0);

            if (guide != null)
            {
                var newGuideRectInScreenCoords = guide.Size;
                var newGuideRect = Context.SelectionWindow.ScreenToWindow(newGuideRectInScreenCoords);
                // The guide rectangle starts at the anchor and extends in the drag direction, so a
                // snapped selection keeps its anchor corner.
                var extendLeft = pt.X < anchorPoint.X; // dragging to the left of anchor
                var extendUp = pt.Y < anchorPoint.Y; // dragging above anchor

                var guideRect = new Rect(
                    extendLeft ? anchorPoint.X - newGuideRect.Width : anchorPoint.X,
                    extendUp ? anchorPoint.Y - newGuideRect.Height : anchorPoint.Y,
                    newGuideRect.Width,
                    newGuideRect.Height);

                if (guideRect.X < 0 ||
                    guideRect.Top < 0 ||
                    guideRect.Right > Context.ScreenFinder.VirtualScreenWidth ||
                    guideRect.Bottom > Context.ScreenFinder.VirtualScreenHeight)
                {
                    // Preview of guide would exceed the screen, so don't allow.
                    guide = null;
                } 
                else
                {
                    // While locked, a distance above 20 unlocks and this move keeps the
                    // pointer-driven rectangle, while 20 or less keeps it snapped. While unlocked,
                    // a distance below 4 locks and snaps on this same move. For example, when
                    // locked, a distance of 12 stays snapped and 25 becomes free.
                    var distance = guide.DistanceFrom(selectionSizeInScreenCoords);
                    if (_viewModel.Guidelines.IsLocked)
                    {
                        if (distance > unlockingThreshold)
                        {
                            _viewModel.Guidelines.IsLocked = false;
                        } 
                        else
                        {
                            // Locked to the guide so we need to modify the provided selection.
                            selectionRect = guideRect;
                        }
                    }
                    else
                    {
                        // We're not locked on to the resolution guide, is it close enough to lock on to?
                        if (distance < lockingThreshold)
                        {
                            _viewModel.Guidelines.IsLocked = true;
                            // Locked to the guide so we need to modify the provided selection.
                            selectionRect = guideRect;
                        }
                    }

                    // The nearest guide's outline is shown whether or not the selection is snapped
                    // to it.
                    _viewModel.Guidelines.ClosestResolutionRect = new RectangleViewModel(guideRect);
                } //end else (of screen check)
            } //end if (guide != null)

            // The guide is null here when it would leave the screen, so no guide is shown then.
            _viewModel.Guidelines.ClosestResolution = guide;
        }

        private void FinishRegionSelection()
        {
            // The window-coordinate area is converted to screen coordinates before it is reported.
            Context.OnSelectionCompleted(new SelectionEventArgs(Context.SelectionWindow.WindowToScreen(_viewModel.SelectionArea.Rect)));
        }

        private void CancelRegionSelection()
        {
            // Cancelling a drag returns to a fresh hover state with its own view model instead of
            // ending the selection.
            Context.ChangeState(new SelectionAutodetectRegionState(Context));
        }

        private void UpdateRegionLockingAspectRatio(AspectRatio aspectRatio)
        {
            _viewModel.RegionLockingAspectRatio = aspectRatio;

            // Recomputes the area with the last pointer position, so a new ratio takes effect
            // without a mouse move.
            UpdateSelectionArea(_viewModel.Common.SelectionPoint);
        }
    }
}
