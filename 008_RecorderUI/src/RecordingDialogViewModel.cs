using System.Collections.ObjectModel;
using System.Windows.Input;

using WPFCommonViewModel.ViewModel;

namespace RecorderUI
{
    /// <summary>
    /// Class used to pass button data between VM's.
    /// </summary>
    public class RecordingDialogButtonViewModel : ViewModelBase
    {
        #region Backing Fields

        private string _content;
        private ICommand _command;
        private object _commandParameter;
        private bool _isDefault;
        private bool _isCancel;

        #endregion

        /// <summary>
        /// Text displayed on the button
        /// </summary>
        public string Content
        {
            get { return _content; }
            set { SetProperty(ref _content, value); }
        }

        /// <summary>
        /// Command that should be executed by the button
        /// </summary>
        public ICommand Command
        {
            get { return _command; }
            set { SetProperty(ref _command, value); }
        }

        /// <summary>
        /// Optional command parameter to pass to the command.
        /// </summary>
        public object CommandParameter
        {
            get { return _commandParameter; }
            set { SetProperty(ref _commandParameter, value); }
        }

        public bool IsDefault
        {
            get { return _isDefault; }
            set { SetProperty(ref _isDefault, value); }
        }

        public bool IsCancel
        {
            get { return _isCancel; }
            set { SetProperty(ref _isCancel, value); }
        }
    }

    /// <summary>
    /// Object that the UI binds to be able to present a dialog.
    /// </summary>
    public class RecordingDialogViewModel : ViewModelBase
    {
        #region Backing Fields
        ObservableCollection<RecordingDialogButtonViewModel> _buttons = new ObservableCollection<RecordingDialogButtonViewModel>();

        #endregion

        #region Properties

        /// <summary>
        /// The title displayed at the top of the dialog.
        /// </summary>
        private string _dialogTitle;
        public string DialogTitle
        {
            get { return _dialogTitle; }
            set { SetProperty(ref _dialogTitle, value); }
        }

        /// <summary>
        /// The text displayed below the title  at the top of the dialog.
        /// </summary>
        private string _dialogText;
        public string DialogText
        {
            get { return _dialogText; }
            set { SetProperty(ref _dialogText, value); }
        }

        /// <summary>
        /// A collection of buttons to be displayed in the dialog.
        /// </summary>
        public ObservableCollection<RecordingDialogButtonViewModel> Buttons
        {
            get { return _buttons; }
            set { SetProperty(ref _buttons, value); }
        }
        #endregion
    }
}
