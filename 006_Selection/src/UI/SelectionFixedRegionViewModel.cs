/*
 * Holds the bindable state for a selection with a single area rectangle: the shared Common
 * settings, the area, and commands to update, finish or cancel. It has no logic; every value,
 * commands included, is assigned from outside and stored through SetProperty.
 */
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionFixedRegionViewModel : ViewModelBase
	{
        #region Common

	    private SelectionCommonViewModel _common;

	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

        #endregion

        #region SelectionArea

	    /// <summary>
	    /// Starts null, unlike Common's SelectionScreenRect, so bindings to its members resolve to
	    /// nothing until an area is assigned.
	    /// </summary>
	    private RectangleViewModel _selectionArea;

	    public RectangleViewModel SelectionArea
	    {
	        get { return _selectionArea; }
	        set { SetProperty(ref _selectionArea, value); }
	    }

	    #endregion

        #region UpdateSelectionAreaCommand

	    /// <summary>
	    /// Null until set, so a bound control has no command to run before setup.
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
