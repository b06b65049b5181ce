/*
 * Collects several rectangles and reports them together. A point query highlights the window under
 * it, or the whole screen when that window spans the virtual screen. Selecting appends the
 * highlighted area. Passing the drag threshold hands the list to
 * SelectionMultiDraggingRegionState, which returns a new instance of this state with the list.
 * Deselecting removes the area under a point together with every area linked to it through
 * overlaps. Finish and restart can run only while at least one area exists. Finishing converts all
 * areas to screen coordinates and reports them.
 */
using System.Collections.Generic;
using System.Windows;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;
using Selection.UI;

namespace Selection.State
{
    public class SelectionMultiRegionState : SelectionState
    {
        private readonly SelectionMultiRegionViewModel _viewModel;

        public SelectionMultiRegionViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public SelectionMultiRegionState(RegionSelectionProvider context, List<Rect> selectionAreas) : base(context)
        {
            _viewModel = new SelectionMultiRegionViewModel
            {
                Common = context.CommonViewModel,
                SelectionAreas = selectionAreas,

                UpdateSelectionAreaForWindowAtPointCommand = new RelayCommand<Point>(UpdateSelectionAreaForWindowAtPoint),
                EnterDraggingRegionSelectionCommand = new RelayCommand<DragThresholdEventArgs>(EnterDraggingRegionSelection),
                SelectWindowCommand = new RelayCommand(FinishSelectWindow),
                CancelSelectionCommand = new RelayCommand(CancelSelection),
                DeselectAreaCommand = new RelayCommand<Point>(DeselectArea),
                FinishMultiSelectionCommand = new RelayCommand(FinishMultiSelection, HasMultiSelection),
                RestartMultiSelectionCommand = new RelayCommand(RestartMultiSelection, HasMultiSelection)
            };
        }

        public override void EnterState()
        {
            Context.SelectionWindow.DataContext = _viewModel;
            Context.SelectionWindow.Show();
        }

        public override void LeaveState()
        {
        }

        // Updates selection area to window at mouse click; if that window covers the whole virtual screen, the selection becomes the screen at that point
        private void UpdateSelectionAreaForWindowAtPoint(Point pt)
        {
            Point scrPnt = Context.SelectionWindow.WindowToScreen(pt);
            WindowInfo windowRect = Context.WindowFinder.GetWindowAtPoint(scrPnt);

            // r is in screen coordinates and wr is the same rectangle in window coordinates. The
            // full-screen test compares the window-coordinate size.
            Rect r = windowRect.Rect;
            Rect wr = Context.SelectionWindow.ScreenToWindow(r);

            // If window is entire screen width and height then default to screen selection instead
            if (wr.Width == Context.ScreenFinder.VirtualScreenWidth && wr.Height == Context.ScreenFinder.VirtualScreenHeight)
            {
                r = Context.ScreenFinder.GetScreenRectFromPoint(scrPnt);
                wr = Context.SelectionWindow.ScreenToWindow(r);
            }

            // Both view-model rectangles are set from the same r, so the pixel and window versions
            // always describe one region.
            _viewModel.SelectionAreaInPixels = new RectangleViewModel(r);
            _viewModel.SelectionArea = new RectangleViewModel(wr);
        }

        private void EnterDraggingRegionSelection(DragThresholdEventArgs args)
        {
            Context.ChangeState(new SelectionMultiDraggingRegionState(Context, args.DragStartPos, _viewModel.SelectionAreas));
        }

        private void FinishSelectWindow()
        {
            // A fresh list is assigned rather than the existing one being mutated, because the
            // same list instance is also handed to the dragging state.
            var newSelectionAreas = new List<Rect>(_viewModel.SelectionAreas);
            newSelectionAreas.Add(_viewModel.SelectionArea.Rect);
            _viewModel.SelectionAreas = newSelectionAreas;
        }

        private void CancelSelection()
        {
            Context.OnSelectionCanceled();
        }

        private void DeselectArea(Point point)
        {
            var newSelectionAreas = new List<Rect>(_viewModel.SelectionAreas);
            // The scan runs from the last area backwards, so when areas overlap the point the most
            // recently added one is chosen. Only that one hit is processed before returning.
            for (int i = _viewModel.SelectionAreas.Count - 1; i >= 0; i--)
            {
                if (newSelectionAreas[i].Contains(point))
                {
                    IList<Rect> touchesRect = TouchesRect(newSelectionAreas, newSelectionAreas[i]);
                    // RemoveAll drops every entry equal to any collected rectangle, so repeats in
                    // the collected list and duplicate areas do no harm.
                    newSelectionAreas.RemoveAll(x => touchesRect.Contains(x));
                    _viewModel.SelectionAreas = newSelectionAreas;
                    return;
                }
            }
        }

        /// <summary>
        /// Recursively gathers every rectangle that intersects touchesRect, then for each hit
        /// searches the list without that entry for rectangles that intersect the hit. The result
        /// holds all areas linked by a chain of overlaps and may contain repeats. Example: A
        /// overlaps B, B overlaps C, and C does not touch A; starting from A returns A, B and C.
        /// Each level copies the list.
        /// </summary>
        private IList<Rect> TouchesRect(IList<Rect> rects, Rect touchesRect)
        {
            var childRects = new List<Rect>();
            for (int i = rects.Count - 1; i >= 0; i--)
            {
                Rect r = rects[i];
                if (touchesRect.IntersectsWith(r))
                {
                    childRects.Add(r);

                    var rs = new List<Rect>(rects);
                    rs.RemoveAt(i);

                    childRects.AddRange(TouchesRect(rs, r));
                }
            }
            return childRects;
        }

        private IList<Rect> WindowRectsToScreenRects(IList<Rect> windowRects)
        {
            var screenRects = new List<Rect>();
            for (int i = 0; i < windowRects.Count; i++)
            {
                Rect screenRect = Context.SelectionWindow.WindowToScreen(windowRects[i]);
                screenRects.Add(screenRect);
            }
            return screenRects;
        }

        private void FinishMultiSelection()
        {
            Context.OnSelectionCompleted(new SelectionMultiRegionEventArgs(WindowRectsToScreenRects(_viewModel.SelectionAreas)));
        }

        /// <summary>
        /// Serves as the can-execute check for both finish and restart, so neither runs on an empty
        /// list.
        /// </summary>
        private bool HasMultiSelection()
        {
            return _viewModel.SelectionAreas.Count > 0;
        }

        private void RestartMultiSelection()
        {
            // Clearing assigns a new empty list and stays in this state rather than ending the
            // selection.
            _viewModel.SelectionAreas = new List<Rect>();
        }
    }
}
