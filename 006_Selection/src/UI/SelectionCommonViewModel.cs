/*
 * Holds state shared by the selection views: the captured desktop image and a gray copy, the
 * current selection point and screen rectangle, toggles for magnifier, guidelines and help, and
 * the selection mode with flags derived from it. Setting DesktopBitmapSource is the one step with
 * side effects: it rebuilds GrayedBitmapSource and brackets that work with timing events. Commands
 * are assigned from outside through SetProperty, like every other settable property.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Imaging;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace Selection.UI
{
	public class SelectionCommonViewModel : ViewModelBase
	{
        #region DesktopBitmapSource

	    private BitmapSource _desktopBitmapSource;

	    public BitmapSource DesktopBitmapSource
	    {
	        get { return _desktopBitmapSource; }
			set
			{
				// The body runs only when SetProperty reports a change, so reassigning the same
				// bitmap neither rebuilds the gray copy nor fires timing events.
				if (SetProperty(ref _desktopBitmapSource, value))
				{
				    // Begin and end events are raised only for a non-null bitmap, so clearing the
				    // image produces no timing pair.
				    if (_desktopBitmapSource != null)
				    {
				        CaptureTiming.FireBeginCaptureEvent(CaptureTiming.Event_CaptureWindowGrayBitmap);
				    }
					// Whenever the desktop bitmap changes, compute a grayed out version of
					// it for display when in the fullscreen selection mode
					GrayedBitmapSource = _desktopBitmapSource != null ? new FormatConvertedBitmap(_desktopBitmapSource, System.Windows.Media.PixelFormats.Gray8, BitmapPalettes.Gray256, 1) : null;
                    if (_desktopBitmapSource != null)
                    {
                        CaptureTiming.FireEndCaptureEvent(CaptureTiming.Event_CaptureWindowGrayBitmap);
                    }
				}
			}
	    }

	    #endregion

        #region GrayedBitmapSource

	    private BitmapSource _grayedBitmapSource;

	    /// <summary>
	    /// Normally written by the DesktopBitmapSource setter; a value assigned directly is
	    /// overwritten on the next desktop bitmap change.
	    /// </summary>
	    public BitmapSource GrayedBitmapSource
	    {
	        get { return _grayedBitmapSource; }
	        set { SetProperty(ref _grayedBitmapSource, value); }
	    }

	    #endregion

        #region SelectionPoint

		/// <summary>
		/// Starts at (+∞, +∞) rather than the origin, so a real point at (0,0) differs from the
		/// initial value.
		/// </summary>
		private Point _selectionPoint = new Point(Double.PositiveInfinity, Double.PositiveInfinity);

	    public Point SelectionPoint
	    {
	        get { return _selectionPoint; }
	        set { SetProperty(ref _selectionPoint, value); }
	    }

	    #endregion

        #region SelectionScreenRect

	    /// <summary>
	    /// Starts as a RectangleViewModel built from four zeros, not null, so bindings to it have
	    /// an object before any selection is made.
	    /// </summary>
	    private RectangleViewModel _selectionScreenRect = new RectangleViewModel(0, 0, 0, 0);

	    public RectangleViewModel SelectionScreenRect
	    {
	        get { return _selectionScreenRect; }
	        set { SetProperty(ref _selectionScreenRect, value); }
	    }

	    #endregion

        #region IsMagnifierEnabled

	    private bool _isMagnifierEnabled;

	    public bool IsMagnifierEnabled
	    {
	        get { return _isMagnifierEnabled; }
	        set { SetProperty(ref _isMagnifierEnabled, value); }
	    }

	    #endregion

        #region ToggleMagnifierCommand

	    private ICommand _toggleMagnifierCommand;

	    public ICommand ToggleMagnifierCommand
	    {
	        get { return _toggleMagnifierCommand; }
	        set { SetProperty(ref _toggleMagnifierCommand, value); }
	    }

	    #endregion

        #region UpdateSelectionPointCommand

	    private ICommand _updateSelectionPointCommand;

	    public ICommand UpdateSelectionPointCommand
	    {
	        get { return _updateSelectionPointCommand; }
	        set { SetProperty(ref _updateSelectionPointCommand, value); }
	    }

	    #endregion

        #region SelectionMode

	    private SelectionWindowMode _selectionMode = SelectionWindowMode.Video;

	    public SelectionWindowMode SelectionMode
	    {
	        get { return _selectionMode; }
	        set
	        {
	            // The four derived flags have no setters of their own, so they must be announced
	            // here whenever the mode changes, or bindings to them would keep stale values.
	            if (SetProperty(ref _selectionMode, value))
	            {
	                OnPropertyChanged("IsImageMode");
					OnPropertyChanged("IsVideoMode");
					OnPropertyChanged("IsVideoModeOnly");
					OnPropertyChanged("IsAllInOneMode");
	            }
	        }
	    }

	    /// <summary>
	    /// Flag tests, where Video and Image are distinct nonzero flags: with both combined,
	    /// IsVideoMode, IsImageMode and IsAllInOneMode are true and IsVideoModeOnly is false; with
	    /// Video alone, only IsVideoMode and IsVideoModeOnly are true.
	    /// </summary>
	    public bool IsVideoMode => _selectionMode.HasFlag(SelectionWindowMode.Video);

		public bool IsVideoModeOnly => _selectionMode == SelectionWindowMode.Video;

		public bool IsImageMode => _selectionMode.HasFlag(SelectionWindowMode.Image);

		public bool IsAllInOneMode => _selectionMode.HasFlag(SelectionWindowMode.Image) && _selectionMode.HasFlag(SelectionWindowMode.Video);

        #endregion

        #region IsGuidelinesEnabled

	    private bool _isGuidelinesEnabled;

	    public bool IsGuidelinesEnabled
	    {
	        get { return _isGuidelinesEnabled; }
	        set { SetProperty(ref _isGuidelinesEnabled, value); }
	    }

	    #endregion

        #region ToggleGuidelinesCommand

	    private ICommand _toggleGuidelinesCommand;

	    public ICommand ToggleGuidelinesCommand
	    {
	        get { return _toggleGuidelinesCommand; }
	        set { SetProperty(ref _toggleGuidelinesCommand, value); }
	    }

	    #endregion

        #region IsHelpAllowed

	    /// <summary>
	    /// Help and region selection start allowed, unlike the other toggles here, which start
	    /// false.
	    /// </summary>
	    private bool _isHelpAllowed = true;

	    public bool IsHelpAllowed
	    {
	        get { return _isHelpAllowed; }
	        set { SetProperty(ref _isHelpAllowed, value); }
	    }

	    #endregion

        #region IsHelpExpanded

	    private bool _isHelpExpanded;

	    public bool IsHelpExpanded
	    {
	        get { return _isHelpExpanded; }
	        set { SetProperty(ref _isHelpExpanded, value); }
	    }

	    #endregion

        #region ToggleHelpExpandedCommand

	    private ICommand _toggleHelpExpandedCommand;

	    public ICommand ToggleHelpExpandedCommand
	    {
	        get { return _toggleHelpExpandedCommand; }
	        set { SetProperty(ref _toggleHelpExpandedCommand, value); }
	    }

	    #endregion

        #region IsRegionSelectionAllowed

	    private bool _isRegionSelectionAllowed = true;

	    public bool IsRegionSelectionAllowed
	    {
	        get { return _isRegionSelectionAllowed; }
	        set { SetProperty(ref _isRegionSelectionAllowed, value); }
	    }

        #endregion
	}
}
