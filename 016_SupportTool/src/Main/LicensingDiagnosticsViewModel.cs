/*
 * Drives the licensing diagnostics dialog as a two-step run. Construction checks that the loaded
 * Product settings and cache paths are complete and, if so, immediately closes the product, clears
 * its logs, raises the log level and reopens it. DoneCommand then gathers licensing files through
 * the manager, sends a zip to the desktop and restores the starting log level, while CancelCommand
 * only restores. WaitingForUser marks the state between the two steps and decides whether Cancel
 * has anything to undo.
 */
using System;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SupportTool.Main
{
    class LicensingDiagnosticsViewModel : ViewModelBase
    {
        private readonly IManager _manager;
        private readonly string _selectedApplication;

        private ISender _sender;

        private string _licensingMessageText;
        public string LicensingMessageText
        {
            get => _licensingMessageText;
            set => SetProperty(ref _licensingMessageText, value);
        }

        /// <summary>
        /// True while the raised log level is in place and awaiting Done or Cancel; every failure
        /// path and Done set it false.
        /// </summary>
        private bool _waitingForUser = true;
        public bool WaitingForUser
        {
            get => _waitingForUser;
            set => SetProperty(ref _waitingForUser, value);
        }

        public LicensingDiagnosticsViewModel(IManager manager, string selectedApplication)
        {
            _manager = manager;
            _selectedApplication = selectedApplication;

            // Diagnostics begin in the constructor, so creating this view model already closes and
            // reopens the product when the settings allow it.
            if (CanRunLicensingDiagnostics())
            {
                LicensingMessageText = String.Format(Resources.LicenseDiagMessage, _selectedApplication);
                RunLicensingDiagnostics();
            }
            else
            {
                LicensingMessageText = String.Format(Resources.ConfigErrorMessage, _selectedApplication);
                WaitingForUser = false;
            }
        }

        private bool CanRunLicensingDiagnostics()
        {
            try
            {
                // ProductMajorVersion defaults to "0" after a reset, so that check fails only when
                // the config file sets it empty; at least one cache path is also required.
                if (String.IsNullOrEmpty(Properties.Product.Default?.LicenseConfigPath) ||
                    String.IsNullOrEmpty(Properties.Product.Default?.ProductName) ||
                    String.IsNullOrEmpty(Properties.Product.Default?.ProductMajorVersion) ||
                    ConfigFileHelper.GetLicenseCachePaths().Count == 0)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        public void RunLicensingDiagnostics()
        {
            try
            {
                // Logs are cleared and the level raised only after CloseProduct reports success,
                // so the new level is in place before OpenProduct is called.
                if (ProcessHelper.CloseProduct())
                {
                    LicensingHelper.ClearNalpeironLogFiles();
                    LicensingHelper.RaiseLogLevel();
                    ProcessHelper.OpenProduct();
                }
                else
                {
                    // When the product cannot be closed nothing is changed on disk, and clearing
                    // WaitingForUser keeps Cancel from undoing steps that never ran.
                    LicensingMessageText = String.Format(Resources.CloseProductErrorMessage, _selectedApplication);
                    WaitingForUser = false;
                }
            }
            catch
            {
                LicensingMessageText = Resources.LicenseDiagErrorMessage;
                WaitingForUser = false;
            }
        }

        private RelayCommand _doneCommand;
        /// <summary>
        /// Created on first access and cached, so every read of the property returns the same
        /// command.
        /// </summary>
        public RelayCommand DoneCommand =>
            _doneCommand ?? (_doneCommand = new RelayCommand(() =>
            {
                // Cleared first so a later Cancel does not repeat the restore steps, even if
                // collection below fails.
                WaitingForUser = false;
                try
                {
                    ProcessHelper.CloseProduct();
                    _manager.CreateTempWorkspace();
                    // Files are collected and zipped before ClearNalpeironLogFiles deletes the
                    // .log files below, so whatever the manager gathers is taken while those logs
                    // still exist.
                    _manager.CollectLicensingFiles();
                    _manager.ZipWorkspace();
                    _sender = new SendToDesktop();
                    _manager.SendFiles(_sender);
                    _manager.CleanUp();
                    LicensingHelper.ClearNalpeironLogFiles();
                    LicensingHelper.LowerLogLevel();
                    // The sender supplies the result text shown in the dialog.
                    LicensingMessageText = _sender.StatusMessage;
                }
                catch
                {
                    LicensingMessageText = Resources.LicenseDiagErrorMessage;
                }
            }));

        private RelayCommand _cancelCommand;
        public RelayCommand CancelCommand =>
            _cancelCommand ?? (_cancelCommand = new RelayCommand(() =>
            {
                try
                {
                    // Restores only while diagnostics are still pending; any error during the
                    // restore is swallowed.
                    if (WaitingForUser)
                    {
                        ProcessHelper.CloseProduct();
                        LicensingHelper.ClearNalpeironLogFiles();
                        LicensingHelper.LowerLogLevel();
                    }
                }
                catch { }
            }));
    }
}
