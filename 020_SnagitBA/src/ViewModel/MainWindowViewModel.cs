/*
 * The top-level view model, which holds the error view model and a flag read once from the bundle
 * saying whether an updater started this installation.
 */
using WPFCommonViewModel.ViewModel;

namespace SnagitBA.ViewModel
{
    public class MainWindowViewModel : ViewModelBase
    {
        #region Private Members

        private ErrorMessageViewModel _errorMessageVM;
        private readonly SnagitBootstrapperApplication Bootstrapper;
        private bool _isUpdaterInstallation;

        #endregion // Private Members

        #region Constructors

        public MainWindowViewModel(SnagitBootstrapperApplication bootstrapper)
        {
            ErrorMessageVM = new ErrorMessageViewModel();

            Bootstrapper = bootstrapper;
            // The comparison is ordinal against exactly "1", so a null or any other value gives
            // false.
            IsUpdaterInstallation = string.Equals("1", Bootstrapper.GetString("TSC_INSTALLED_BY_UPDATER"));
        }

        #endregion // Constructors

        #region Hook Up UI

        public ErrorMessageViewModel ErrorMessageVM
        {
            get
            {
                return _errorMessageVM;
            }

            set
            {
                // The reference check skips the notification when the same instance is assigned
                // again.
                if (_errorMessageVM == value)
                    return;

                _errorMessageVM = value;
                OnPropertyChanged("ErrorMessageVM");
            }
        }

        public bool IsUpdaterInstallation
        {
            get
            {
                return _isUpdaterInstallation;
            }

            set
            {
                _isUpdaterInstallation = value;
                // Unlike ErrorMessageVM, this setter raises the notification even when the value
                // has not changed.
                OnPropertyChanged("IsUpdaterInstallation");
            }
        }
        #endregion // Hook Up UI
    }
}
