/*
 * A fixed-size selection rectangle follows the pointer. The constructor builds a view model whose
 * commands call back into this state, then places the rectangle once at the common selection
 * point. Each update centres a rectangle of the fixed size on the given point and pushes it back
 * inside the virtual screen. Finishing converts the rectangle from window to screen coordinates
 * and reports it through the context, and cancelling reports a cancel. EnterState binds the view
 * model to the selection window and shows it.
 */
using System.Windows;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;
using Selection.UI;

namespace Selection.State
{
    public class SelectionFixedRegionState : SelectionState
    {
        private readonly SelectionFixedRegionViewModel _viewModel;
        private Size _fixedRegionSize;

        public SelectionFixedRegionViewModel ViewModel
        {
            get { return _viewModel; }
        }

        public SelectionFixedRegionState(RegionSelectionProvider context, Size fixedRegionSize) : base(context)
        {
            _fixedRegionSize = fixedRegionSize;

            _viewModel = new SelectionFixedRegionViewModel
            {
                Common = context.CommonViewModel,
                SelectionArea = new RectangleViewModel(new Rect( Context.CommonViewModel.SelectionPoint, _fixedRegionSize)),
                UpdateSelectionAreaCommand = new RelayCommand<Point>(UpdateSelectionArea),
                FinishRegionSelectionCommand = new RelayCommand(FinishRegionSelection),
                CancelRegionSelectionCommand = new RelayCommand(CancelRegionSelection)
            };
            // The initializer put the rectangle's top-left corner at the selection point; this
            // call replaces it with one centred on that point and kept on screen.
            UpdateSelectionArea(Context.CommonViewModel.SelectionPoint);
        }
        
        public override void EnterState()
        {
            Context.SelectionWindow.DataContext = _viewModel;
            Context.SelectionWindow.Show();
        }

        public override void LeaveState()
        {
        }

        private void UpdateSelectionArea(Point pt)
        {
            // The corner is the point minus half the size: point (100,100) with size 40x20 gives
            // corner (80,90), so the point lands in the middle.
            Point cornerPt = new Point(pt.X - (_fixedRegionSize.Width / 2), pt.Y - (_fixedRegionSize.Height / 2));
            Rect selectionRect = new Rect(cornerPt, _fixedRegionSize);
            KeepFixedRegionOnScreen(ref selectionRect);
            _viewModel.SelectionArea = new RectangleViewModel(selectionRect);
        }

        /// <summary>
        /// Right and bottom are clamped first, then left and top, so a rectangle larger than the
        /// virtual screen ends at 0 on that axis. Example: width 40 with Right at 1930 on a
        /// 1920-wide screen moves X to 1880.
        /// </summary>
        private void KeepFixedRegionOnScreen(ref Rect rectInWindowCoords)
        {
            if (rectInWindowCoords.Right > Context.ScreenFinder.VirtualScreenWidth)
            {
                rectInWindowCoords.Location = new Point(Context.ScreenFinder.VirtualScreenWidth - rectInWindowCoords.Width, rectInWindowCoords.Y);
            }
            if (rectInWindowCoords.Bottom > Context.ScreenFinder.VirtualScreenHeight)
            {
                rectInWindowCoords.Location = new Point(rectInWindowCoords.X, Context.ScreenFinder.VirtualScreenHeight - rectInWindowCoords.Height);
            }
            if (rectInWindowCoords.Left < 0)
            {
                rectInWindowCoords.Location = new Point(0, rectInWindowCoords.Y);
            }
            if (rectInWindowCoords.Top < 0)
            {
                rectInWindowCoords.Location = new Point(rectInWindowCoords.X, 0);
            }
        }


        private void FinishRegionSelection()
        {
            // The rectangle is kept in window coordinates for drawing and is converted to screen
            // coordinates only when reported.
            Rect selectionRect = Context.SelectionWindow.WindowToScreen(_viewModel.SelectionArea.Rect);
            Context.OnSelectionCompleted(new SelectionEventArgs(selectionRect));
        }

        private void CancelRegionSelection()
        {
            Context.OnSelectionCanceled();
        }
    }
}
