/*
 * Holds the bindable state for a drag-based selection: the shared Common settings, an anchor
 * point, the selected area in two rectangle forms, guidelines, a region-locking aspect ratio, and
 * commands to update, finish or cancel and to change the ratio. Values and commands are all
 * assigned from outside; only Guidelines is created here, once, and never replaced.
 */
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionDraggingRegionViewModel : ViewModelBase
	{
        #region Common

	    private SelectionCommonViewModel _common;

	    public SelectionCommonViewModel Common
	    {
	        get { return _common; }
	        set { SetProperty(ref _common, value); }
	    }

        #endregion

        #region SelectionAnchorPoint

	    /// <summary>
	    /// Defaults to (0,0) until assigned, and that is also a valid anchor, so this value alone
	    /// cannot tell whether a drag has begun.
	    /// </summary>
	    private Point _selectionAnchorPoint;

	    public Point SelectionAnchorPoint
	    {
	        get { return _selectionAnchorPoint; }
	        set { SetProperty(ref _selectionAnchorPoint, value); }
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
	    /// Nothing here keeps this in step with SelectionArea; updating one leaves the other
	    /// unchanged.
	    /// </summary>
	    private RectangleViewModel _selectionAreaInPixels;

	    public RectangleViewModel SelectionAreaInPixels
	    {
	        get { return _selectionAreaInPixels; }
	        set { SetProperty(ref _selectionAreaInPixels, value); }
	    }

	    #endregion

        #region UpdateSelectionAreaCommand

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

        #region Guidelines

		/// <summary>
		/// Read-only and created with the view model, so views can bind to its members without
		/// watching for a new instance.
		/// </summary>
		private readonly GuidelinesViewModel _guidelines = new GuidelinesViewModel();

		public GuidelinesViewModel Guidelines
		{
			get { return _guidelines; }
		}

        #endregion

        #region RegionLockingAspectRatio

		/// <summary>
		/// Goes through SetProperty, so bindings are notified only when a new AspectRatio value is
		/// assigned.
		/// </summary>
		private AspectRatio _regionLockingAspectRatio;
		public AspectRatio RegionLockingAspectRatio
		{
			get { return _regionLockingAspectRatio; }
			set { SetProperty(ref _regionLockingAspectRatio, value); }
		}

		#endregion

        #region UpdateRegionLockingAspectRatioCommand

        /// <summary>
        /// Like every command here, null until it is set from outside.
        /// </summary>
        private ICommand _updateRegionLockingAspectRatioCommand;
	    public ICommand UpdateRegionLockingAspectRatioCommand
	    {
			get { return _updateRegionLockingAspectRatioCommand; }
			set { SetProperty(ref _updateRegionLockingAspectRatioCommand, value); }
		}

		#endregion
	}
}
