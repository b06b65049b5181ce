/*
 * Holds what the tutorial view binds to: the recording area, four media and close commands
 * supplied by the owner, and the relative path of a localized tutorial video.
 */
using System.Threading;
using System.Windows.Input;
using WPFCommonControls.ViewModels;
using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
    public class TutorialViewModel : ViewModelBase
    {
        #region Backing Fields

        /// <summary>
        /// Set only by the one-argument constructor. The parameterless constructor leaves it null,
        /// so the path then contains just ".mp4" inside the culture folder.
        /// </summary>
        private readonly string _tutorialFileNameStem;
        private RectangleViewModel _recordingAreaPoints;
        private ICommand _mediaOpenedCommand;
        private ICommand _mediaEndedCommand;
        private ICommand _mediaFailedCommand;
        private ICommand _tutorialCloseCommand;

        #endregion


        public TutorialViewModel()
        {

        }

        public TutorialViewModel(string tutorialFileNameStem)
        {
            _tutorialFileNameStem = tutorialFileNameStem;
        }

        /// <summary>
        /// Rebuilt on every read from the current thread's UI culture. For example, culture "fr-FR"
        /// and stem "intro" give fr-FR\intro.mp4. The path is relative, so it resolves against
        /// whatever base directory the consumer uses.
        /// </summary>
        public string GetTutorialVideoFilePath => $"{Thread.CurrentThread.CurrentUICulture.Name}\\{_tutorialFileNameStem}.mp4";

        public RectangleViewModel RecordingAreaPoints
        {
            get { return _recordingAreaPoints; }
            set { SetProperty(ref _recordingAreaPoints, value); }
        }

        public ICommand MediaOpenedCommand
        {
            get { return _mediaOpenedCommand; }
            set { SetProperty(ref _mediaOpenedCommand, value); }
        }

        public ICommand MediaEndedCommand
        {
            get { return _mediaEndedCommand; }
            set { SetProperty(ref _mediaEndedCommand, value); }
        }

        public ICommand MediaFailedCommand
        {
            get { return _mediaFailedCommand; }
            set { SetProperty(ref _mediaFailedCommand, value); }
        }

        public ICommand TutorialCloseCommand
        {
            get { return _tutorialCloseCommand; }
            set { SetProperty(ref _tutorialCloseCommand, value); }
        }
    }
}
