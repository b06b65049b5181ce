/*
 * Holds the state and bindable commands for selecting several regions: the list of areas chosen so
 * far, two rectangle view models and seven commands. It has no logic of its own. Every setter
 * stores its value through ViewModelBase.SetProperty. Common, both rectangles and every command
 * stay null until outside code assigns them, while the area list starts empty.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionMultiRegionViewModel : ViewModelBase
	{
	    private SelectionCommonViewModel _common;
	    /// <summary>
	    /// Starts as an empty list rather than null. Adding to it in place does not pass through
	    /// the setter, so only assigning a new list goes through SetProperty.
	    /// </summary>
	    private List<Rect> _selectionAreas = new List<Rect>();
	    private RectangleViewModel _selectionArea;
	    private RectangleViewModel _selectionAreaInPixels;
	    private ICommand _updateSelectionAreaForWindowAtPointCommand;
	    private ICommand _enterDraggingRegionSelectionCommand;
	    private ICommand _selectWindowCommand;
	    private ICommand _cancelSelectionCommand;
	    private ICommand _deselectAreaCommand;
	    private ICommand _finishMultiSelectionCommand;
	    private ICommand _restartMultiSelectionCommand;

	    /// <summary>
	    /// Shared selection state. It is null until assigned, so a binding path through Common
	    /// finds nothing before then.
	    /// </summary>
	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

	    /// <summary>The areas chosen so far, in window coordinates.</summary>
	    public List<Rect> SelectionAreas
	    {
	        get { return _selectionAreas; }
	        set { SetProperty(ref _selectionAreas, value); }
	    }

	    public RectangleViewModel SelectionArea
	    {
	        get { return _selectionArea; }
	        set { SetProperty(ref _selectionArea, value); }
	    }

	    /// <summary>
	    /// Kept beside SelectionArea as a separate object; setting one never updates the other.
	    /// </summary>
	    public RectangleViewModel SelectionAreaInPixels
	    {
	        get { return _selectionAreaInPixels; }
	        set { SetProperty(ref _selectionAreaInPixels, value); }
	    }

	    /// <summary>
	    /// Like the other six command properties, this one has no default and only holds a value:
	    /// the command's behavior comes from whatever ICommand is assigned.
	    /// </summary>
	    public ICommand UpdateSelectionAreaForWindowAtPointCommand
	    {
	        get { return _updateSelectionAreaForWindowAtPointCommand; }
	        set { SetProperty(ref _updateSelectionAreaForWindowAtPointCommand, value); }
	    }

	    public ICommand EnterDraggingRegionSelectionCommand
	    {
	        get { return _enterDraggingRegionSelectionCommand; }
	        set { SetProperty(ref _enterDraggingRegionSelectionCommand, value); }
	    }

	    public ICommand SelectWindowCommand
	    {
	        get { return _selectWindowCommand; }
	        set { SetProperty(ref _selectWindowCommand, value); }
	    }

	    public ICommand CancelSelectionCommand
	    {
	        get { return _cancelSelectionCommand; }
	        set { SetProperty(ref _cancelSelectionCommand, value); }
	    }

	    public ICommand DeselectAreaCommand
	    {
	        get { return _deselectAreaCommand; }
	        set { SetProperty(ref _deselectAreaCommand, value); }
	    }

	    public ICommand FinishMultiSelectionCommand
	    {
	        get { return _finishMultiSelectionCommand; }
	        set { SetProperty(ref _finishMultiSelectionCommand, value); }
	    }

	    public ICommand RestartMultiSelectionCommand
	    {
	        get { return _restartMultiSelectionCommand; }
	        set { SetProperty(ref _restartMultiSelectionCommand, value); }
	    }
	}
}
