/*
 * Holds the bindable state for a point-list selection: the shared Common settings, the points
 * collected so far, and commands to update, finish or cancel. All values arrive from outside and
 * are stored through SetProperty.
 */
using System.Windows.Input;
using System.Windows.Media;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionFreehandDraggingRegionViewModel : ViewModelBase
	{
        #region Common

	    private SelectionCommonViewModel _common;

	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

	    #endregion

        #region SelectionPoints

		/// <summary>
		/// Starts empty rather than null; adding points to this same collection does not pass
		/// through SetProperty, and only assigning a new collection does.
		/// </summary>
		private PointCollection _selectionPoints = new PointCollection();

		public PointCollection SelectionPoints
		{
		    get { return _selectionPoints; }
		    set { SetProperty(ref _selectionPoints, value); }
		}

		#endregion

        #region UpdateSelectionAreaCommand

	    /// <summary>
	    /// Null until assigned from outside, like the other two commands.
	    /// </summary>
	    private ICommand _updateSelectionAreaCommand;

	    public ICommand UpdateSelectionAreaCommand
	    {
	        get { return _updateSelectionAreaCommand; }
	        set { SetProperty(ref _updateSelectionAreaCommand, value); }
	    }

	    #endregion

        #region FinishRegionSelectionCommand

	    private ICommand _finishRegionSelectionCommand;

	    public ICommand FinishRegionSelectionCommand
	    {
	        get { return _finishRegionSelectionCommand; }
	        set { SetProperty(ref _finishRegionSelectionCommand, value); }
	    }

        #endregion

        #region CancelRegionSelectionCommand

	    private ICommand _cancelRegionSelectionCommand;

	    public ICommand CancelRegionSelectionCommand
	    {
	        get { return _cancelRegionSelectionCommand; }
	        set { SetProperty(ref _cancelRegionSelectionCommand, value); }
	    }

	    #endregion
	}
}
