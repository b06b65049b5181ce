/*
 * The state of the screen-area selection overlay: the recording rectangle, a desktop snapshot,
 * resize commands, size limits and the modifier keys that force an aspect ratio. Minimum and
 * maximum sizes are stored in pixels. Their point-valued twins convert through ScaleUI on each
 * read and write, and a pixel change also raises the point property's notification.
 */
#nullable enable

using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
	public class ConfirmSelectionViewModel : ViewModelBase
	{
		public bool SnapToRoundedDimensions
		{
			get => _snapToRoundedDimensions; set => SetProperty(ref _snapToRoundedDimensions, value);
		}
        private bool _snapToRoundedDimensions = true;

        /// <summary>
        /// With snapping on, dimensions round to 2 by default.
        /// </summary>
        private const int ROUND_TO_2 = 2; // used for recorded video size compatibility
        public int RoundDimensionsTo
		{
			get => _roundDimensionsTo; set => SetProperty(ref _roundDimensionsTo, value);
		}
		private int _roundDimensionsTo = ROUND_TO_2;

		public RectangleViewModel? RecordingAreaPoints
		{
			get => _recordingAreaPoints; set => SetProperty(ref _recordingAreaPoints, value);
		}
		private RectangleViewModel? _recordingAreaPoints;

		public BitmapSource? DesktopBitmapSource
		{
			get => _desktopBitmapSource;
			set => SetProperty(ref _desktopBitmapSource, value);
		}
		BitmapSource? _desktopBitmapSource;

		public bool ShowGrayBackground
		{
			get => _showGrayBackground;
			set => SetProperty(ref _showGrayBackground, value);
		}
		private bool _showGrayBackground = true;

		public ICommand? CancelSelectionCommand
		{
			get => _cancelSelectionCommand;
			set => SetProperty(ref _cancelSelectionCommand, value);
		}
		private ICommand? _cancelSelectionCommand;

		public ICommand? DragResizeStartedCommand
		{
			get => _dragResizeStartedCommand;
			set => SetProperty(ref _dragResizeStartedCommand, value);
		}
		private ICommand? _dragResizeStartedCommand;

		public RelayCommand<Rect>? DragResizeCompletedCommand
		{
			get => _dragResizeCompletedCommand;
			set => SetProperty(ref _dragResizeCompletedCommand, value);
		}
		private RelayCommand<Rect>? _dragResizeCompletedCommand;

		public bool Resizable
		{
			get => _resizable;
			set
			{
				if (SetProperty(ref _resizable, value))
				{
					OnPropertyChanged(nameof(Resizable));
				}
			}
		}
		private bool _resizable = true;

		public Size SelectionMinSizePixels
		{
			get => _selectionMinSizePixels;
			set
			{
				// SelectionMinSizePoints has no field of its own, so its notification is raised
				// here whenever the pixel value changes.
				if (SetProperty(ref _selectionMinSizePixels, value))
				{
					OnPropertyChanged(nameof(SelectionMinSizePoints));
				}
			}
		}
		private Size _selectionMinSizePixels = new Size(1.0, 1.0);

		/// <summary>
		/// get and set go through SelectionMinSizePixels
		/// </summary>
		public Size SelectionMinSizePoints
		{
			get => new Size(ObsaDex.Win32.ScaleUI.ConvertPixelToPointX(_selectionMinSizePixels.Width),
				ObsaDex.Win32.ScaleUI.ConvertPixelToPointY(_selectionMinSizePixels.Height));
			// Points are converted per axis and rounded to whole pixels; Math.Round uses
			// round-half-to-even, so a converted 10.5 becomes 10 and 11.5 becomes 12.
			set => SelectionMinSizePixels = new Size(
				Math.Round(ObsaDex.Win32.ScaleUI.ConvertPointToPixelX(value.Width)),
				Math.Round(ObsaDex.Win32.ScaleUI.ConvertPointToPixelY(value.Height)));
		}

		public Size SelectionMaxSizePixels
		{
			get => _selectionMaxSizePixels;

			set
			{
				if (SetProperty(ref _selectionMaxSizePixels, value))
				{
					OnPropertyChanged(nameof(SelectionMaxSizePoints));
				}
			}
		}
		/// <summary>
		/// Infinite defaults mean no upper limit on the selection size.
		/// </summary>
		private Size _selectionMaxSizePixels = new Size(double.PositiveInfinity, double.PositiveInfinity);

		/// <summary>
		/// get and set go through SelectionMaxSizePixels
		/// </summary>
		public Size SelectionMaxSizePoints
		{
			get => new Size(ObsaDex.Win32.ScaleUI.ConvertPixelToPointX(_selectionMaxSizePixels.Width),
				ObsaDex.Win32.ScaleUI.ConvertPixelToPointY(_selectionMaxSizePixels.Height));
			set => SelectionMaxSizePixels = new Size(
				Math.Round(ObsaDex.Win32.ScaleUI.ConvertPointToPixelX(value.Width)),
				Math.Round(ObsaDex.Win32.ScaleUI.ConvertPointToPixelY(value.Height)));
		}

		public bool EnableVideoScalingRestrictions
		{
			get => _enableVideoScalingRestrictions;
			set => SetProperty(ref _enableVideoScalingRestrictions, value);
		}
		private bool _enableVideoScalingRestrictions = false;

		public ModifierKeys Force1X1ModifierKeys
		{
			get => _force1X1ModifierKeys;
			set => SetProperty(ref _force1X1ModifierKeys, value);
		}
		/// <summary>
		/// The defaults are Shift for 1:1, Control for 16:9 and Control plus Shift for 4:3, so the
		/// 4:3 combination contains the keys of both others.
		/// </summary>
		private ModifierKeys _force1X1ModifierKeys = ModifierKeys.Shift;

		public ModifierKeys Force16X9ModifierKeys
		{
			get => _force16X9ModifierKeys;
			set => SetProperty(ref _force16X9ModifierKeys, value);
		}
		private ModifierKeys _force16X9ModifierKeys = ModifierKeys.Control;

		public ModifierKeys Force4X3ModifierKeys
		{
			get => _force4X3ModifierKeys;
			set => SetProperty(ref _force4X3ModifierKeys, value);
		}
		private ModifierKeys _force4X3ModifierKeys = ModifierKeys.Control | ModifierKeys.Shift;

	}
}
