/*
 * Holds the shared Common settings plus two commands, one to enter dragging selection and one to
 * cancel; both start null, are assigned from outside and are stored through SetProperty.
 */
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionFreehandRegionViewModel : ViewModelBase
	{
        #region Common

	    /// <summary>
	    /// Nothing here creates Common; until it is set, bindings that go through Common find
	    /// nothing.
	    /// </summary>
	    private SelectionCommonViewModel _common;

	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

	    #endregion

        #region EnterDraggingRegionSelectionCommand

	    private ICommand _EnterDraggingRegionSelectionCommand;

	    public ICommand EnterDraggingRegionSelectionCommand
	    {
	        get { return _EnterDraggingRegionSelectionCommand; }
	        set { SetProperty(ref _EnterDraggingRegionSelectionCommand, value); }
	    }

	    #endregion

        #region CancelSelectionCommand

	    private ICommand _cancelSelectionCommand;

	    public ICommand CancelSelectionCommand
	    {
	        get { return _cancelSelectionCommand; }
	        set { SetProperty(ref _cancelSelectionCommand, value); }
	    }

	    #endregion
	}
}
