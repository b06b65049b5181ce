using System.Windows.Input;
using WPFCommonViewModel.ViewModel;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Outputs
{

    /// <summary>
    /// Represents state for shares and document output for the UI to use
    /// </summary>
    public class SharingStateViewModel : ViewModelBase, ISharingStateInterop
    {
        private DocumentShareType _currentDocumentShareType;
        private string _videoDocumentBeingOutput;
        private bool _finishShareVisible;
        private bool _finishShareProgress = true;
        private FinishShareType _finishShareType;
        private string _activeOutputTitle;
        private bool _progressIsIndeterminate;
        private bool _outputInProgress;
        private double _outputProgress;
        private bool _shareLinkInProgress;
        private bool _canCancelOutput;
        private bool _outputFinished;
        private bool _outputCanceled;
        private string _outputFinishedText;
        private string _sharingButtonText;

        /// <summary>
        /// Resets it's state and invalidates any controls bound to it
        /// </summary>
        public void Reset()
        {
            // Set all these directly to avoid property changed being called for each property
            _outputFinished = false;
            _outputFinishedText = string.Empty;
            _outputCanceled = false;
            _shareLinkInProgress = false;
            _outputInProgress = false;
            // This restores the field's default of true.
            _finishShareProgress = true;
            // An empty property name tells WPF bindings that every property changed, so one event
            // refreshes the whole view.
            OnPropertyChanged(string.Empty);
            // Command CanExecute results can depend on this state, so WPF is asked to requery
            // them.
            CommandManager.InvalidateRequerySuggested();
        }

        /// <summary>
        /// Kind of share being performed (Actual)
        /// </summary>
        public DocumentShareType CurrentDocumentShareType
        {
            get => _currentDocumentShareType;
            set
            {
                // Requery only when the value actually changed, because commands depend on the
                // share type.
                if (SetProperty(ref _currentDocumentShareType, value))
                    CommandManager.InvalidateRequerySuggested();
            }
        }
        /// <summary>
        /// Current video being output (Actual)
        /// </summary>
        public string VideoDocumentBeingOutput
        {
            get => _videoDocumentBeingOutput;
            set => SetProperty(ref _videoDocumentBeingOutput, value);
        }
        /// <summary>
        /// Indicate whether a finish share should be visible the user after a share
        /// </summary>
        public bool FinishShareVisible
        {
            get => _finishShareVisible;
            set => SetProperty(ref _finishShareVisible, value);
        }

        /// <summary>
        /// If true, the progress bar will be switch to a white indeterminate bar when the finish share is visible.
        /// Otherwise, the progress bar will not be visible the finish share
        /// Default value is true.
        /// </summary>
        public bool UseFinishShareProgress
        {
            get => _finishShareProgress;
            set => SetProperty(ref _finishShareProgress, value);
        }

        /// <summary>
        /// Type of finish share
        /// </summary>
        public FinishShareType FinishShareType
        {
            get => _finishShareType;
            set
            {
                if (SetProperty(ref _finishShareType, value))
                {
                    // Both texts are derived from FinishShareType, so their bindings need their
                    // own notifications.
                    OnPropertyChanged(nameof(FinishShareHeaderText));
                    OnPropertyChanged(nameof(FinishShareButtonText));
                }
            }
        }
        /// <summary>
        /// Header text for the finish share
        /// </summary>
        public string FinishShareHeaderText
        {
            get
            {
                switch (FinishShareType)
                {
                    case FinishShareType.Preset:
                        return Resources.FinishPresetHeaderText;
                    // Any type other than Preset, including the default value, shows the Camtasia
                    // live-edit text.
                    default:
                        return Resources.FinishCamtasiaLiveEditHeaderText;
                }
            }
        }
        /// <summary>
        /// Finish button text for the finish share
        /// </summary>
        public string FinishShareButtonText
        {
            get
            {
                switch (FinishShareType)
                {
                    case FinishShareType.Preset:
                        return Resources.FinishPresetButtonText;
                    default:
                        return Resources.FinishCamtasiaLiveEditButtonText;
                }
            }
        }
        /// <summary>
        /// Title of the active output plugin for the current share
        /// </summary>
        public string ActiveOutputTitle
        {
            get => _activeOutputTitle;
            set => SetProperty(ref _activeOutputTitle, value);
        }
        /// <summary>
        /// The output progress has not discovered how long it will take
        /// </summary>
        public bool ProgressIsIndeterminate
        {
            get => _progressIsIndeterminate;
            set => SetProperty(ref _progressIsIndeterminate, value);
        }
        /// <summary>
        /// The output progress is in progress
        /// </summary>
        public bool OutputInProgress
        {
            get => _outputInProgress;
            set => SetProperty(ref _outputInProgress, value);
        }
        /// <summary>
        /// Progress for the output
        /// </summary>
        public double OutputProgress
        {
            get => _outputProgress;
            set => SetProperty(ref _outputProgress, value);
        }
        /// <summary>
        /// Whether or not a share link is being constructed
        /// </summary>
        public bool ShareLinkInProgress
        {
            get => _shareLinkInProgress;
            set => SetProperty(ref _shareLinkInProgress, value);
        }
        /// <summary>
        /// Whether or not the output can be cancelled
        /// </summary>
        public bool CanCancelOutput
        {
            get => _canCancelOutput;
            set => SetProperty(ref _canCancelOutput, value);
        }
        /// <summary>
        /// Whether or not the output is finished
        /// </summary>
        public bool OutputFinished
        {
            get => _outputFinished;
            set => SetProperty(ref _outputFinished, value);
        }
        /// <summary>
        /// Whether or not the output was cancelled
        /// </summary>
        public bool OutputCanceled
        {
            get => _outputCanceled;
            set => SetProperty(ref _outputCanceled, value);
        }
        /// <summary>
        /// Text to show at the bottom of the share dialog
        /// </summary>
        public string OutputFinishedText
        {
            get => _outputFinishedText;
            set => SetProperty(ref _outputFinishedText, value);
        }
        /// <summary>
        /// Text to show on the share button in the share dialog. (Will be different when editing in the Camtasia Recorder)
        /// </summary>
        public string SharingButtonText
        {
            get => _sharingButtonText;
            set => SetProperty(ref _sharingButtonText, value);
        }
        /// <summary>
        /// Indicates that this is sharing file(s), and will be '1' in all cases except sharing multiple images from the main window.
        /// </summary>
        public int FilesBeingUploaded { get; set; }
    }
}
