/*
 * Holds the countdown overlay's state: the current count, its visibility, the recording area it
 * covers, a cancel command and a shadow flag. Each property raises change notification through
 * SetProperty.
 */
#nullable enable

using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
	public class CountdownViewModel : ViewModelBase
	{
		public int Count
		{
			get => _count;
			set => SetProperty(ref _count, value);
		}
		private int _count;

		public bool CountdownVisible
		{
			get => _countdownVisible;
			set => SetProperty(ref _countdownVisible, value);
		}
		/// <summary>
		/// The countdown starts visible and with shadows off; Count starts at zero.
		/// </summary>
		private bool _countdownVisible = true;

		public RectangleViewModel? RecordingAreaPoints
		{
			get => _recordingAreaPoints;
			set => SetProperty(ref _recordingAreaPoints, value);
		}
		private RectangleViewModel? _recordingAreaPoints;

		public ICommand? CancelCommand
		{
			get => _cancelCommand;
			set => SetProperty(ref _cancelCommand, value);
		}
		private ICommand? _cancelCommand;

		public bool EnableShadows
		{
			get => _enableShadows;
			set => SetProperty(ref _enableShadows, value);
		}
		private bool _enableShadows = false;
	}
}
