/*
 * Waits for a freehand drag to begin. EnterState binds the view model to the selection window and
 * shows it. When the drag-threshold command fires, control passes to a
 * SelectionFreehandDraggingRegionState seeded with that drag's points. Cancelling here ends the
 * whole selection through the context.
 */
using Selection.UI;
using WPFCommonViewModel.Command;

namespace Selection.State
{
    public class SelectionFreehandRegionState : SelectionState
    {
        private readonly SelectionFreehandRegionViewModel _viewModel;

        public SelectionFreehandRegionViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public SelectionFreehandRegionState(RegionSelectionProvider context) : base(context)
        {
            _viewModel = new SelectionFreehandRegionViewModel
            {
                Common = context.CommonViewModel,
                EnterDraggingRegionSelectionCommand = new RelayCommand<DragThresholdEventArgs>(EnterDraggingRegionSelection),
                CancelSelectionCommand = new RelayCommand(CancelSelection)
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
        
        private void EnterDraggingRegionSelection(DragThresholdEventArgs args)
        {
            Context.ChangeState(new SelectionFreehandDraggingRegionState(Context, args.DragPoints));
        }

        private void CancelSelection()
        {
            Context.OnSelectionCanceled();
        }
    }
}
