/*
 * Holds the state and commands shared by the selection HUD view models. It wraps a
 * ConfirmSelectionViewModel and forwards that model's cancel command. It also exposes the webcam,
 * placement and rounding values that derived HUDs may override.
 */
#nullable enable

using System.Collections.ObjectModel;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
	public class ConfirmSelectionHudBaseViewModel : ViewModelBase
	{
		/// <summary>
		/// With this constructor SelectionViewModel stays null, so CancelSelectionCommand also
		/// evaluates to null.
		/// </summary>
		public ConfirmSelectionHudBaseViewModel()
		{
		}

		public ConfirmSelectionHudBaseViewModel(ConfirmSelectionViewModel selectionVm)
		{
			SelectionViewModel = selectionVm;
		}

		public ConfirmSelectionViewModel? SelectionViewModel { get; }

		public ICommand? CancelSelectionCommand => SelectionViewModel?.CancelSelectionCommand;

		public ICommand? TextBoxResizeCommand
		{
			get => _textBoxResizeCommand;
			set => SetProperty(ref _textBoxResizeCommand, value);
		}
		private ICommand? _textBoxResizeCommand;

		public ICommand? RedoSelectionCommand
		{
			get => _redoSelectionCommand;
			set => SetProperty(ref _redoSelectionCommand, value);
		}
		private ICommand? _redoSelectionCommand;

		/// <summary>
		/// These virtual auto-properties raise no change notification; ConfirmSelectionHudViewModel
		/// overrides three of them with notifying backing fields.
		/// </summary>
		public virtual ObservableCollection<string>? Webcams { get; set; }

		public virtual string? SelectedWebcam { get; set; }

		public virtual PipPlacement PipPlacement { get; set; }

		/// <summary>
		/// A plain auto-property that raises no notification; nothing shown ties it to
		/// ConfirmSelectionViewModel.RoundDimensionsTo.
		/// </summary>
		public int RoundDimensionsTo { get; set; }
	}
}
