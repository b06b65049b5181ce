/*
 * Holds the bindable state of one drag in multiple-region selection: the anchor, the current area
 * in window units and in pixels, the earlier areas, an aspect-ratio lock and the commands the view
 * invokes. Every setter goes through the base view model's SetProperty, and nothing in this class
 * assigns the commands or computes the area, so whoever creates it must set them.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionMultiDraggingRegionViewModel : ViewModelBase
	{
	    private SelectionCommonViewModel _common;
	    private Point _selectionAnchorPoint;
	    /// <summary>
	    /// The same drag area in window units here and in pixels below; they are set separately, so
	    /// whoever updates one must update the other for them to agree.
	    /// </summary>
	    private RectangleViewModel _selectionArea;
	    private RectangleViewModel _selectionAreaInPixels;
	    /// <summary>
	    /// Starts as an empty list, so a fresh instance reads no earlier areas rather than null;
	    /// adding to the list in place goes through no setter, so only assigning a new list passes
	    /// through SetProperty.
	    /// </summary>
	    private List<Rect> _selectionAreas = new List<Rect>();
	    private AspectRatio _regionLockingAspectRatio;
	    private ICommand _updateSelectionAreaCommand;
	    private ICommand _finishRegionSelectionCommand;
	    private ICommand _cancelRegionSelectionCommand;
	    private ICommand _updateRegionLockingAspectRatioCommand;

	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

	    public Point SelectionAnchorPoint
	    {
	        get { return _selectionAnchorPoint; }
	        set { SetProperty(ref _selectionAnchorPoint, value); }
	    }

	    public RectangleViewModel SelectionArea
	    {
	        get { return _selectionArea; }
	        set { SetProperty(ref _selectionArea, value); }
	    }

	    public RectangleViewModel SelectionAreaInPixels
	    {
	        get { return _selectionAreaInPixels; }
	        set { SetProperty(ref _selectionAreaInPixels, value); }
	    }

	    /// <summary>The areas chosen before this drag, in window coordinates.</summary>
	    public List<Rect> SelectionAreas
	    {
	        get { return _selectionAreas; }
	        set { SetProperty(ref _selectionAreas, value); }
	    }

	    /// <summary>
	    /// AspectRatioNone leaves the drag free; the other values name the width-to-height ratio to
	    /// hold, such as 16 by 9.
	    /// </summary>
	    public AspectRatio RegionLockingAspectRatio
	    {
	        get { return _regionLockingAspectRatio; }
	        set { SetProperty(ref _regionLockingAspectRatio, value); }
	    }

	    public ICommand UpdateSelectionAreaCommand
	    {
	        get { return _updateSelectionAreaCommand; }
	        set { SetProperty(ref _updateSelectionAreaCommand, value); }
	    }

	    public ICommand FinishRegionSelectionCommand
	    {
	        get { return _finishRegionSelectionCommand; }
	        set { SetProperty(ref _finishRegionSelectionCommand, value); }
	    }

	    public ICommand CancelRegionSelectionCommand
	    {
	        get { return _cancelRegionSelectionCommand; }
	        set { SetProperty(ref _cancelRegionSelectionCommand, value); }
	    }

	    public ICommand UpdateRegionLockingAspectRatioCommand
	    {
	        get { return _updateRegionLockingAspectRatioCommand; }
	        set { SetProperty(ref _updateRegionLockingAspectRatioCommand, value); }
	    }
	}
}
