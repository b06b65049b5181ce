/*
 * The view model behind the recording HUD, holding the audio, webcam and picture-in-picture
 * settings that the view binds to. Every property stores its value through SetProperty, so bound
 * controls refresh when the value changes. Commands are injected from outside, and cancelling is
 * forwarded to the wrapped selection model through the base class. Toggles start enabled, while
 * mute and record flags start false.
 */
#nullable enable

using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using CommonManagedRes;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
	public class ConfirmSelectionHudViewModel : ConfirmSelectionHudBaseViewModel
	{
		/// <summary>
		/// The selection model is only handed to the base class, which exposes its cancel command.
		/// </summary>
		public ConfirmSelectionHudViewModel(ConfirmSelectionViewModel selectionVm)
			: base(selectionVm)
		{
		}

		public ICommand? ConfirmSelectionCommand
		{
			get => _confirmSelectionCommand;
			set => SetProperty(ref _confirmSelectionCommand, value);
		}
		private ICommand? _confirmSelectionCommand;

		public bool MuteMicrophone
		{
			get => _muteMicrophone;
			set => SetProperty(ref _muteMicrophone, value);
		}
		private bool _muteMicrophone;

		public bool EnableMicrophoneToggle
		{
			get => _enableMicrophoneToggle;
			set => SetProperty(ref _enableMicrophoneToggle, value);
		}
		/// <summary>
		/// The microphone toggle starts enabled even though MuteMicrophone starts false.
		/// </summary>
		private bool _enableMicrophoneToggle = true;

		public bool ShowSystemAudioToggle
		{
			get => _showSystemAudioToggle;
			set => SetProperty(ref _showSystemAudioToggle, value);
		}
		private bool _showSystemAudioToggle = true;

		public bool MuteSystemAudio
		{
			get => _muteSystemAudio;
			set => SetProperty(ref _muteSystemAudio, value);
		}
		private bool _muteSystemAudio;

		public ObservableCollection<string>? Microphones
		{
			get => _microphones;
			set => SetProperty(ref _microphones, value);
		}
		private ObservableCollection<string>? _microphones;

		public string? SelectedMicrophone
		{
			get => _selectedMicrophone;
			set => SetProperty(ref _selectedMicrophone, value);
		}
		private string? _selectedMicrophone;

		/// <summary>
		/// Overrides the base auto-property with a notifying backing field, so the base's own
		/// storage is not used through this type.
		/// </summary>
		public override ObservableCollection<string>? Webcams
		{
			get => _webcams;
			set => SetProperty(ref _webcams, value);
		}
		private ObservableCollection<string>? _webcams;

		/// <summary>
		/// As with Webcams, this override keeps its own field and raises change notification for
		/// the selected webcam.
		/// </summary>
		public override string? SelectedWebcam
		{
			get => _selectedWebcam;
			set => SetProperty(ref _selectedWebcam, value);
		}
		private string? _selectedWebcam;

		public bool ShowWebcamToggle
		{
			get => _showWebcamToggle;
			set => SetProperty(ref _showWebcamToggle, value);
		}
		private bool _showWebcamToggle = true;

		public bool EnableWebcamToggle
		{
			get => _enableWebcamToggle;
			set => SetProperty(ref _enableWebcamToggle, value);
		}
		private bool _enableWebcamToggle = true;

		public bool RecordWebcam
		{
			get => _recordWebcam;
			set => SetProperty(ref _recordWebcam, value);
		}
		private bool _recordWebcam;

		public ICommand? ToggleWebcamCommand
		{
			get => _toggleWebcamCommand;
			set => SetProperty(ref _toggleWebcamCommand, value);
		}
		private ICommand? _toggleWebcamCommand;

		public string? MicOffToolTip
		{
			get => _micOffToolTip;
			set => SetProperty(ref _micOffToolTip, value);
		}
		/// <summary>
		/// The microphone and webcam tooltips default to localized resource strings and can be
		/// replaced at runtime.
		/// </summary>
		private string? _micOffToolTip = CommonManagedRes.RecorderUI.MicrophoneOff;

		public string? MicOnToolTip
		{
			get => _micOnToolTip;
			set => SetProperty(ref _micOnToolTip, value);
		}
		private string? _micOnToolTip = CommonManagedRes.RecorderUI.MicrophoneOn;

		public string? WebcamOffToolTip
		{
			get => _webcamOffToolTip;
			set => SetProperty(ref _webcamOffToolTip, value);
		}
		private string? _webcamOffToolTip = CommonManagedRes.RecorderUI.WebcamOff;

		public string? WebcamOnToolTip
		{
			get => _webcamOnToolTip;
			set => SetProperty(ref _webcamOnToolTip, value);
		}
		private string? _webcamOnToolTip = CommonManagedRes.RecorderUI.WebcamOn;

		public string? SystemAudioOffToolTip
		{
			get => _systemAudioOffToolTip;
			set => SetProperty(ref _systemAudioOffToolTip, value);
		}
		/// <summary>
		/// Unlike the other tooltips, the two system-audio tooltips start out null until they are
		/// assigned.
		/// </summary>
		private string? _systemAudioOffToolTip;

		public string? SystemAudioOnToolTip
		{
			get => _systemAudioOnToolTip;
			set => SetProperty(ref _systemAudioOnToolTip, value);
		}
		private string? _systemAudioOnToolTip;

		/// <summary>
		/// Both audio levels are stored as given, with no range clamping here.
		/// </summary>
		public int VolumeLevel
		{
			get => _volumeLevel;
			set => SetProperty(ref _volumeLevel, value);
		}
		private int _volumeLevel;

		public int SystemAudioLevel
		{
			get => _systemAudioLevel;
			set => SetProperty(ref _systemAudioLevel, value);
		}
		private int _systemAudioLevel;

		public bool IsFullScreenWebcam
		{
			get => _isFullScreenWebcam;
			set => SetProperty(ref _isFullScreenWebcam, value);
		}
		/// <summary>
		/// Full-screen webcam is the default, while the picture-in-picture options start hidden.
		/// </summary>
		private bool _isFullScreenWebcam = true;

		public bool ShowPipOptions
		{
			get => _showPipOptions;
			set => SetProperty(ref _showPipOptions, value);
		}
		private bool _showPipOptions;

		public bool ShowPlacementOptions
		{
			get => _showPlacementOptions;
			set => SetProperty(ref _showPlacementOptions, value);
		}
		private bool _showPlacementOptions = true;

		/// <summary>
		/// Overridden so that placement changes raise notification; the field defaults to the
		/// enum's zero value.
		/// </summary>
		public override PipPlacement PipPlacement
		{
			get => _pipPlacement;
			set => SetProperty(ref _pipPlacement, value);
		}
		private PipPlacement _pipPlacement;
	}
}
