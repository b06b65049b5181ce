using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
    public class RecordingViewModel : ViewModelBase
    {
        #region Backing Fields

        private bool _enableShadows = true;
        private RectangleViewModel _recordingAreaPoints;
        private RecordingDialogViewModel _dialog;

        #endregion

        #region Properties

        /// <summary>
        /// If true the shadows around the dimmed area of the screen should be visible.
        /// If false the shadows can be hidden because there will not be a recording rect to show.
        /// </summary>
        public bool EnableShadows
        {
            get { return _enableShadows; }
            set { SetProperty(ref _enableShadows, value); }
        }

        /// <summary>
        /// The recording area points to be displayed in a recording window.
        /// </summary>
        public RectangleViewModel RecordingAreaPoints
        {
            get { return _recordingAreaPoints; }
            set { SetProperty(ref _recordingAreaPoints, value); }
        }

        /// <summary>
        /// If not null, the UI should present this dialog to the user.
        /// </summary>
        public RecordingDialogViewModel Dialog
        {
            get { return _dialog; }
            set { SetProperty(ref _dialog, value); }
        }

        #endregion
    }
}
