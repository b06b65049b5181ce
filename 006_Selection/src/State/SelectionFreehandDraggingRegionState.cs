/*
 * Collects a freehand outline while the user drags. The starting points come from the freehand
 * state that started the drag, and each update appends one point. Finishing converts every point
 * to screen coordinates and reports them. Cancelling discards the outline by switching back to a
 * new SelectionFreehandRegionState. EnterState only rebinds the data context and does not call
 * Show, because the window is already showing from the previous state.
 */
using System.Windows;
using System.Windows.Media;
using Selection.UI;
using WPFCommonViewModel.Command;

namespace Selection.State
{
    public class SelectionFreehandDraggingRegionState : SelectionState
    {
        private readonly SelectionFreehandDraggingRegionViewModel _viewModel;

        public SelectionFreehandDraggingRegionViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public SelectionFreehandDraggingRegionState(RegionSelectionProvider context, PointCollection dragPoints) : base(context)
        {
            _viewModel = new SelectionFreehandDraggingRegionViewModel
            {
                Common = context.CommonViewModel,
                SelectionPoints = dragPoints,

                UpdateSelectionAreaCommand = new RelayCommand<Point>(UpdateSelectionArea),
                FinishRegionSelectionCommand = new RelayCommand(FinishRegionSelection),
                CancelRegionSelectionCommand = new RelayCommand(CancelRegionSelection)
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
            // Builds a new collection from the old points plus the new one and assigns it, so the
            // property gets a new instance instead of an in-place Add.
            var newPts = new PointCollection(_viewModel.SelectionPoints) {pt};
            _viewModel.SelectionPoints = newPts;
        }

        /// <summary>
        /// Maps each point through WindowToScreen in order and leaves the input untouched. An empty
        /// input gives an empty collection.
        /// </summary>
        private PointCollection WindowPointsToScreenPoints(PointCollection windowPoints)
        {
            var screenPoints = new PointCollection();
            for (int i = 0; i < windowPoints.Count; i++)
            {
                Point screenPoint = Context.SelectionWindow.WindowToScreen(windowPoints[i]);
                screenPoints.Add(screenPoint);
            }
            return screenPoints;
        }

        private void FinishRegionSelection()
        {
            PointCollection selectionPoints = WindowPointsToScreenPoints(_viewModel.SelectionPoints);
            Context.OnSelectionCompleted(new SelectionFreehandEventArgs(selectionPoints));
        }

        private void CancelRegionSelection()
        {
            // Cancelling a drag returns to waiting for a new drag and does not end the selection.
            Context.ChangeState(new SelectionFreehandRegionState(Context));
        }
    }
}
