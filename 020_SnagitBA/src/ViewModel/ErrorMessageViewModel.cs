/*
 * Holds the error details the error view binds to: code, message, package location and log file
 * path. Each setter raises change notifications for itself and for its matching Has* flag, so the
 * parts of the view that show or hide refresh together. A lazily built command opens the log file.
 */
using System.Windows.Input;
using WPFCommonViewModel.Command;
using SnagitBA.Helpers;
using System.Diagnostics;
using WPFCommonViewModel.ViewModel;
using System.IO;
using SnagitBA.Properties;

namespace SnagitBA.ViewModel
{
    public class ErrorMessageViewModel : ViewModelBase
    {
        #region Private Fields

        /// <summary>
        /// Starting empty keeps HasErrorCode and HasErrorMessage false until a value is set.
        /// </summary>
        string _errorCode = string.Empty;
        string _errorMessage = string.Empty;

        ErrorInPackage _errorInPackage;
        string _logFile;

        private ICommand _logFileLinkCommand;

        #endregion // Private Fields

        #region Public Properties

        public string ErrorCode
        {
            get
            {
                return _errorCode;
            }

            set
            {
                _errorCode = value;
                OnPropertyChanged("ErrorCode");
                // HasErrorCode is computed from ErrorCode, so it has to be announced here for
                // bindings to re-read it.
                OnPropertyChanged("HasErrorCode");
            }
        }

        public bool HasErrorCode
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorCode);
            }
        }

        public ErrorInPackage ErrorInPackage
        {
            get
            {
                return _errorInPackage;
            }

            set
            {
                _errorInPackage = value;
                OnPropertyChanged("ErrorInPackage");
                OnPropertyChanged("HasErrorInPackage");
            }
        }

        public bool HasErrorInPackage
        {
            get
            {
                // True for any value other than ErrorInPackage.None.
                return ErrorInPackage != ErrorInPackage.None;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return _errorMessage;
            }

            set
            {
                _errorMessage = value;
                OnPropertyChanged("ErrorMessage");
                OnPropertyChanged("HasErrorMessage");
            }
        }

        public bool HasErrorMessage
        {
            get
            {
                return !string.IsNullOrEmpty(ErrorMessage);
            }
        }

        public string LogFile
        {
            get
            {
                return _logFile;
            }

            set
            {
                _logFile = value;
                OnPropertyChanged("LogFile");
                OnPropertyChanged("HasLogFile");
            }
        }

        public bool HasLogFile
        {
            get
            {
                return !string.IsNullOrEmpty(LogFile);
            }
        }

        /// <summary>
        /// Process.Start opens the path. A missing file or a Win32 launch failure is swallowed, and
        /// any other exception propagates.
        /// </summary>
        private void LaunchLogFile()
        {
            try
            {
                Process.Start(LogFile);
            }
            catch (FileNotFoundException)
            {
            }
            catch (System.ComponentModel.Win32Exception)
            {
            }
        }

        public ICommand LogFileLinkCommand
        {
            get
            {
                // Created on first read and reused afterwards. The command can always execute.
                return _logFileLinkCommand ??
                    (_logFileLinkCommand = new RelayCommand(LaunchLogFile, () => true));
            }
        }

        #endregion // Public Properties
    }
}
