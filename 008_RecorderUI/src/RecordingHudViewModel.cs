/*
 * Holds the state that the recording heads-up display binds to: microphone, webcam and
 * system-audio toggles with their tooltips, audio levels, elapsed and maximum duration, and the
 * commands behind the HUD buttons. It contains no recording logic. Every property is a plain field
 * behind the base class's SetProperty helper, and every command is supplied from outside. Whoever
 * owns the recording must keep these values current, for example by updating the mute flags when
 * the toggle commands run.
 */
using System;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
    public class RecordingHudViewModel : ViewModelBase
    {
        #region Backing Fields

        private bool _muteMicrophone;
        /// <summary>
        /// The microphone toggle starts enabled, while the webcam show, enable and record fields
        /// all start false, so the webcam control stays hidden and disabled until the owner turns
        /// it on.
        /// </summary>
        private bool _enableMicrophoneToggle = true;
        private TimeSpan _videoDuration = TimeSpan.Zero;
        private ICommand _toggleMicrophoneCommand;
        private bool _paused;
        private ICommand _finishRecordingCommand;
        private ICommand _cancelRecordingCommand;
        private ICommand _restartRecordingCommand;
        private ICommand _pauseCommand;
        /// <summary>
        /// The microphone and webcam tooltips default to localized strings from
        /// CommonManagedRes.RecorderUI. The system-audio pair declared below has no default and
        /// stays null until assigned.
        /// </summary>
        private string _micOffToolTip = CommonManagedRes.RecorderUI.MicrophoneOff;
        private string _micOnToolTip = CommonManagedRes.RecorderUI.MicrophoneOn;
        private bool _showWebcamToggle;
        private bool _enableWebcamToggle;
        private bool _recordWebcam;
        private string _webcamOffToolTip = CommonManagedRes.RecorderUI.WebcamOff;
        private string _webcamOnToolTip = CommonManagedRes.RecorderUI.WebcamOn;
        private ICommand _toggleWebcamCommand;
        private string _systemAudioOffToolTip;
        private string _systemAudioOnToolTip;
        private ICommand _toggleSystemAudioCommand;
        private bool _muteSystemAudio;
        /// <summary>
        /// Both durations start at zero. Nothing in this class ties MaxVideoDuration to
        /// IsDurationLimited, so the owner sets them together.
        /// </summary>
        private TimeSpan _maxVideoDuration = TimeSpan.Zero;
        /// <summary>
        /// VolumeLevel and SystemAudioLevel are stored as given with no clamping, so any range
        /// comes from the code that writes them and the view that displays them.
        /// </summary>
        private int _volumeLevel;
        private int _systemAudioLevel;
        private bool _isDurationLimited;

        #endregion

        #region Properties

        /// <summary>
        /// This flag only reflects the state. ToggleMicrophoneCommand does the switching and
        /// nothing here links the two, so the command's implementation must update this flag
        /// itself.
        /// </summary>
        public bool MuteMicrophone
        {
            get { return _muteMicrophone; }
            set { SetProperty(ref _muteMicrophone, value); }
        }

        public bool EnableMicrophoneToggle
        {
            get { return _enableMicrophoneToggle; }
            set { SetProperty(ref _enableMicrophoneToggle, value); }
        }

        public ICommand ToggleMicrophoneCommand
        {
            get { return _toggleMicrophoneCommand; }
            set { SetProperty(ref _toggleMicrophoneCommand, value); }
        }

        /// <summary>
        /// A flag for binding only; pausing is performed by PauseCommand, which is supplied from
        /// outside.
        /// </summary>
        public bool Paused
        {
            get { return _paused; }
            set { SetProperty(ref _paused, value); }
        }

        /// <summary>
        /// Represents the storage time of the video.  
        /// This value is slightly different from the normal WPF MediaElement.Position property because it 
        /// excludes time that the user has paused the recording.
        /// </summary>
        public TimeSpan VideoDuration
        {
            get { return _videoDuration; }
            set { SetProperty(ref _videoDuration, value); }
        }

        /// <summary>
        /// The finish, cancel, restart and pause commands are null until assigned, and a bound WPF
        /// button with a null command does nothing when clicked.
        /// </summary>
        public ICommand FinishRecordingCommand
        {
            get { return _finishRecordingCommand; }
            set { SetProperty(ref _finishRecordingCommand, value); }
        }

        public ICommand CancelRecordingCommand
        {
            get { return _cancelRecordingCommand; }
            set { SetProperty(ref _cancelRecordingCommand, value); }
        }

        public ICommand RestartRecordingCommand
        {
            get { return _restartRecordingCommand; }
            set { SetProperty(ref _restartRecordingCommand, value); }
        }

        public ICommand PauseCommand
        {
            get { return _pauseCommand; }
            set { SetProperty(ref _pauseCommand, value); }
        }

        public string MicOffToolTip
        {
            get { return _micOffToolTip; }
            set { SetProperty(ref _micOffToolTip, value); }
        }

        public string MicOnToolTip
        {
            get { return _micOnToolTip; }
            set { SetProperty(ref _micOnToolTip, value); }
        }

        public bool ShowWebcamToggle
        {
            get { return _showWebcamToggle; }
            set { SetProperty(ref _showWebcamToggle, value); }
        }

        public bool EnableWebcamToggle
        {
            get { return _enableWebcamToggle; }
            set { SetProperty(ref _enableWebcamToggle, value); }
        }

        /// <summary>
        /// RecordWebcam is independent of ShowWebcamToggle and EnableWebcamToggle, and each of the
        /// three must be set separately.
        /// </summary>
        public bool RecordWebcam
        {
            get { return _recordWebcam; }
            set { SetProperty(ref _recordWebcam, value); }
        }

        public string WebcamOffToolTip
        {
            get { return _webcamOffToolTip; }
            set { SetProperty(ref _webcamOffToolTip, value); }
        }

        public string WebcamOnToolTip
        {
            get { return _webcamOnToolTip; }
            set { SetProperty(ref _webcamOnToolTip, value); }
        }

        public ICommand ToggleWebcamCommand
        {
            get { return _toggleWebcamCommand; }
            set { SetProperty(ref _toggleWebcamCommand, value); }
        }

        public string SystemAudioOffToolTip
        {
            get { return _systemAudioOffToolTip; }
            set { SetProperty(ref _systemAudioOffToolTip, value); }
        }

        public string SystemAudioOnToolTip
        {
            get { return _systemAudioOnToolTip; }
            set { SetProperty(ref _systemAudioOnToolTip, value); }
        }

        public ICommand ToggleSystemAudioCommand
        {
            get { return _toggleSystemAudioCommand; }
            set { SetProperty(ref _toggleSystemAudioCommand, value); }
        }

        /// <summary>
        /// Mirrors MuteMicrophone for system audio: ToggleSystemAudioCommand does the work and is
        /// expected to keep this flag in step.
        /// </summary>
        public bool MuteSystemAudio
        {
            get { return _muteSystemAudio; }
            set { SetProperty(ref _muteSystemAudio, value); }
        }

        public int VolumeLevel
        {
            get { return _volumeLevel; }
            set { SetProperty(ref _volumeLevel, value); }
        }

        public int SystemAudioLevel
        {
            get { return _systemAudioLevel; }
            set { SetProperty(ref _systemAudioLevel, value); }
        }

        public bool IsDurationLimited
        {
            get { return _isDurationLimited; }
            set { SetProperty(ref _isDurationLimited, value); }
        }

        /// <summary>
        /// Represents the maximum duration.  Useful if the user is using a trial mode
        /// that limits their recording duration.
        /// </summary>
        public TimeSpan MaxVideoDuration
        {
            get { return _maxVideoDuration; }
            set { SetProperty(ref _maxVideoDuration, value); }
        }
        #endregion
    }
}
