/*
 * Draws one more rectangle during a multi-region selection. It starts as an empty rectangle at the
 * anchor point, grows to the pointer on each update and can be forced to a locked aspect ratio.
 * Finishing appends the rectangle to a copy of the existing areas and hands that list to a new
 * SelectionMultiRegionState. Cancelling hands back the list unchanged. Changing the aspect ratio
 * recomputes the rectangle at once from the common selection point.
 */
using System.Windows;
using Selection.UI;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;
using System.Collections.Generic;

namespace Selection.State
{
    public class SelectionMultiDraggingRegionState : SelectionState
    {
        private readonly SelectionMultiDraggingRegionViewModel _viewModel;

        public SelectionMultiDraggingRegionViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public SelectionMultiDraggingRegionState(RegionSelectionProvider context, Point selectionAnchorPoint, List<Rect> selectionAreas) : base(context)
        {
            _viewModel = new SelectionMultiDraggingRegionViewModel
            {
                Common = context.CommonViewModel,
                SelectionAnchorPoint = selectionAnchorPoint,
                SelectionArea = new RectangleViewModel(new Rect(selectionAnchorPoint, selectionAnchorPoint)),
                SelectionAreas = selectionAreas,

                UpdateSelectionAreaCommand = new RelayCommand<Point>(UpdateSelectionArea),
                FinishRegionSelectionCommand = new RelayCommand(FinishRegionSelection),
                CancelRegionSelectionCommand = new RelayCommand(CancelRegionSelection),
                UpdateRegionLockingAspectRatioCommand = new RelayCommand<AspectRatio>(UpdateRegionLockingAspectRatio),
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
            // A Rect built from two points is normalised, so the anchor may be any corner and the
            // width and height are never negative.
            var newSelectionArea = new Rect(_viewModel.SelectionAnchorPoint, pt);
            AdjustSelectionAreaForAspectRatioLocking(ref newSelectionArea, _viewModel.SelectionAnchorPoint, pt);
            var newScreenArea = Context.SelectionWindow.WindowToScreen(newSelectionArea);
            // SelectionArea stays in window coordinates for drawing, and SelectionAreaInPixels
            // holds the same area converted to screen coordinates.
            _viewModel.SelectionArea = new RectangleViewModel(newSelectionArea);
            _viewModel.SelectionAreaInPixels = new RectangleViewModel(newScreenArea);
        }

        /// <summary>
        /// The longer side keeps its dragged length and the other side is derived: height = width /
        /// Ratio() or width = height * Ratio(). Example: anchor (100,100), pointer (300,50) and a
        /// ratio of 2 give rect (100,50,200,50); it is wider, so the height becomes 100. Because
        /// the pointer is above the anchor, Y becomes 0 and the box grows upward with the anchor as
        /// its bottom edge instead of crossing it.
        /// </summary>
        private void AdjustSelectionAreaForAspectRatioLocking(ref Rect rect, Point anchorPoint, Point pt)
        {
            if (_viewModel.RegionLockingAspectRatio != AspectRatio.AspectRatioNone)
            {
                if(rect.Width > rect.Height)
                {
                    rect.Height = rect.Width / _viewModel.RegionLockingAspectRatio.Ratio();
                    
                    if (pt.Y < anchorPoint.Y)
                    {
                        rect.Y = anchorPoint.Y - rect.Height;
                    }
                }
                else
                {
                    rect.Width = rect.Height * _viewModel.RegionLockingAspectRatio.Ratio();

                    if(pt.X < anchorPoint.X)
                    {
                        rect.X = anchorPoint.X - rect.Width;
                    }
                }
            }
        }

        private void FinishRegionSelection()
        {
            // The list is copied before the append, so the list received from the multi-region
            // state is not changed in place.
            var newSelectionAreas = new List<Rect>(_viewModel.SelectionAreas);
            newSelectionAreas.Add(_viewModel.SelectionArea.Rect);
            _viewModel.SelectionAreas = newSelectionAreas;
            Context.ChangeState(new SelectionMultiRegionState(Context, _viewModel.SelectionAreas));
        }

        private void CancelRegionSelection()
        {
            // The list goes back as it was received, so the area being dragged is dropped.
            Context.ChangeState(new SelectionMultiRegionState(Context, _viewModel.SelectionAreas));
        }

        private void UpdateRegionLockingAspectRatio(AspectRatio aspectRatio)
        {
            _viewModel.RegionLockingAspectRatio = aspectRatio;
            // The common selection point is used as the current pointer position, so the ratio
            // takes effect without waiting for a mouse move.
            UpdateSelectionArea(_viewModel.Common.SelectionPoint);
        }
    }
}
