/*
 * Bindable state of the progress window: each data property setter goes through
 * ViewModelBase.SetProperty, while the two commands are plain auto-properties that ProgressBar
 * fills in when it creates the view model.
 */
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Progress
{
    public class ProgressBarVm : ViewModelBase
    {
        private string _title;
        private string _message;
        private int _progressPercent;
        private bool _bigText;
        private bool _cancel;
        private bool _indeterminate;
        private bool _cancelButton;
        private bool _isMinimizable;

        public string Title
        {
            get => _title;
            set => SetProperty(ref _title, value);
        }

        public string Message
        {
            get => _message;
            set => SetProperty(ref _message, value);
        }

        public int ProgressPercent
        {
            get => _progressPercent;
            set => SetProperty(ref _progressPercent, value);
        }

        public bool BigText
        {
            get => _bigText;
            set => SetProperty(ref _bigText, value);
        }

        /// <summary>
        /// No window action is tied to it here; ProgressBar watches for a change to this property
        /// and, when it becomes true, tells its controller the progress was canceled.
        /// </summary>
        public bool Cancel
        {
            get => _cancel;
            set => SetProperty(ref _cancel, value);
        }

        public bool Indeterminate
        {
            get => _indeterminate;
            set => SetProperty(ref _indeterminate, value);
        }

        public bool CancelButton
        {
            get => _cancelButton;
            set => SetProperty(ref _cancelButton, value);
        }

        public bool IsMinimizeable
        {
            get => _isMinimizable;
            set => SetProperty(ref _isMinimizable, value);
        }

        /// <summary>
        /// Assigning these after binding raises no change notification, so ProgressBar sets them in
        /// the object initializer.
        /// </summary>
        public ICommand CancelCommand { get; set; }

        public ICommand CloseCommand { get; set; }
    }
}
