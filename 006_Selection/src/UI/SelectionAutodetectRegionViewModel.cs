/*
 * Holds the bindable state of one selection view: a Common object of shared settings, a selected
 * area in two rectangle forms, a window handle, scrolling state, a fullscreen-controls flag and
 * five commands. No command is created here; each arrives through its setter, so a view bound
 * before they are assigned sees null commands. Every settable property goes through SetProperty,
 * so this class only sees a value being replaced, not changes inside an object it already holds.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionAutodetectRegionViewModel : ViewModelBase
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

	    private RectangleViewModel _selectionArea;

	    public RectangleViewModel SelectionArea
	    {
	        get { return _selectionArea; }
	        set { SetProperty(ref _selectionArea, value); }
	    }

        #endregion

        #region SelectionAreaInPixels

	    /// <summary>
	    /// Kept alongside SelectionArea, but nothing here keeps the two rectangles in step, so
	    /// whoever updates one must update the other.
	    /// </summary>
	    private RectangleViewModel _selectionAreaInPixels;

	    public RectangleViewModel SelectionAreaInPixels
	    {
	        get { return _selectionAreaInPixels; }
	        set { SetProperty(ref _selectionAreaInPixels, value); }
	    }

        #endregion

        #region SelectionWindowHandle

	    /// <summary>
	    /// Starts as IntPtr.Zero, which is what any reader sees until a handle is assigned.
	    /// </summary>
	    private IntPtr _selectionWindowHandle = IntPtr.Zero;

	    public IntPtr SelectionWindowHandle
	    {
	        get { return _selectionWindowHandle; }
	        set { SetProperty(ref _selectionWindowHandle, value); }
	    }

        #endregion
		
		/// <summary>
		/// Created once with the view model and get-only, so bindings to its members never see the
		/// object itself replaced.
		/// </summary>
		public ScrollingViewModel Scrolling { get; } = new ScrollingViewModel();

        #region FinishSelectWindowCommand

	    private ICommand _finishSelectWindowCommand;

	    public ICommand FinishSelectWindowCommand
	    {
	        get { return _finishSelectWindowCommand; }
	        set { SetProperty(ref _finishSelectWindowCommand, value); }
	    }

	    #endregion

        #region UpdateSelectionAreaForWindowAtPointCommand

	    private ICommand _updateSelectionAreaForWindowAtPointCommand;

	    public ICommand UpdateSelectionAreaForWindowAtPointCommand
	    {
	        get { return _updateSelectionAreaForWindowAtPointCommand; }
	        set { SetProperty(ref _updateSelectionAreaForWindowAtPointCommand, value); }
	    }

        #endregion

        #region UpdateSelectionAreaForScreenCommand

	    private ICommand _updateSelectionAreaForScreenCommand;

	    public ICommand UpdateSelectionAreaForScreenCommand
	    {
	        get { return _updateSelectionAreaForScreenCommand; }
	        set { SetProperty(ref _updateSelectionAreaForScreenCommand, value); }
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

        #region EnableFullscreenControls

	    private bool _enableFullscreenControls;

	    public bool EnableFullscreenControls
	    {
	        get { return _enableFullscreenControls; }
	        set { SetProperty(ref _enableFullscreenControls, value); }
	    }

	    #endregion
	}
}
