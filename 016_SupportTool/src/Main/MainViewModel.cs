/*
 * View model of the main window: lists the applications with a supported config file, loads the
 * chosen one's settings, and runs the licensing diagnostics (after the user confirms that the
 * product will close), deletes the license caches (after a warning), saves the diagnostic files
 * to the Desktop and opens the help page.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using SupportTool.Helpers;
using WPFCommonViewModel.Command;
using WPFCommonViewModel.ViewModel;

namespace SupportTool.Main
{
    class MainViewModel : ViewModelBase
    {
        private readonly ConfigFileHelper _configFileHelper;

        public MainViewModel(ConfigFileHelper configFileHelper)
        {
            _configFileHelper = configFileHelper;
            // The application list is read once, at construction; config files added later show
            // only in a new view model.
            Applications = _configFileHelper.GetAppsWithValidConfigFiles();
        }

        public List<string> Applications { get; }

        private string _selectedApplication;
        public string SelectedApplication
        {
            get => _selectedApplication;
            set
            {
                // SetProperty returns true only when the value changed, so picking the same
                // application again doesn't reload its settings. A null selection skips the load
                // and leaves the previous settings in place.
                if (SetProperty(ref _selectedApplication, value) && value != null)
                {
                    _configFileHelper.UpdateConfigProperties(value);
                }
            }
        }

        /// <summary>
        /// Can-execute predicate of the three product commands; a null or empty selection disables
        /// them, while Help and Close stay enabled.
        /// </summary>
        private bool HasSelection() => !String.IsNullOrEmpty(SelectedApplication);

        private RelayCommand _runLicensingDiagnosticsCommand;
        /// <summary>
        /// Each command is created on first read and cached in its field, so bindings always see
        /// the same command object.
        /// </summary>
        public RelayCommand RunLicensingDiagnosticsCommand =>
            _runLicensingDiagnosticsCommand ?? (_runLicensingDiagnosticsCommand = new RelayCommand(() =>
            {
                var confirmation = MessageBox.Show(String.Format(Resources.LicenseDiagMessage, SelectedApplication), Resources.LicensingGroupHeader, MessageBoxButton.OKCancel);
                // Any answer but OK, including closing the box, stops before the dialog is built.
                if (confirmation != MessageBoxResult.OK)
                {
                    return;
                }
                // The dialog gets a fresh Manager and the selected name, is owned by the main
                // window, and ShowDialog blocks until it closes.
                var dialog = new LicensingDiagnosticsDialog
                {
                    Owner = Application.Current.MainWindow,
                    DataContext = new LicensingDiagnosticsViewModel(new Manager(), SelectedApplication)
                };
                dialog.ShowDialog();
            }, HasSelection));

        private RelayCommand _deleteLicenseCachesCommand;
        public RelayCommand DeleteLicenseCachesCommand =>
            _deleteLicenseCachesCommand ?? (_deleteLicenseCachesCommand = new RelayCommand(() =>
            {
                var confirmation = MessageBox.Show(Resources.DeleteLicenseCachesWarningText, Resources.LicensingGroupHeader, MessageBoxButton.YesNo, MessageBoxImage.Warning);
                if (confirmation != MessageBoxResult.Yes)
                {
                    return;
                }
                // Caches are deleted one by one; an exception from one path stops the loop and
                // leaves the later caches in place.
                foreach (var cachePath in ConfigFileHelper.GetLicenseCachePaths())
                {
                    LicensingHelper.DeleteLicenseCache(cachePath);
                }
            }, HasSelection));

        private RelayCommand _saveDiagnosticFilesCommand;
        public RelayCommand SaveDiagnosticFilesCommand =>
            _saveDiagnosticFilesCommand ?? (_saveDiagnosticFilesCommand = new RelayCommand(() =>
            {
                // Runs the IManager steps in their required order but skips licensing files:
                // workspace, diagnostic files, zip, then the Desktop copy.
                var manager = new Manager();
                var sender = new SendToDesktop();
                try
                {
                    manager.CreateTempWorkspace();
                    manager.CollectDiagnosticFiles();
                    manager.ZipWorkspace();
                    manager.SendFiles(sender);
                    MessageBox.Show(sender.StatusMessage, Resources.SavedHeader);
                }
                catch (Exception)
                {
                    // A failure in any step shows this cancelled message instead of the sender's
                    // status; the exception itself is not shown.
                    MessageBox.Show(Resources.CancelledMessage, Resources.DiagFilesGroupHeader);
                }
                finally
                {
                    // Runs on success and failure alike, removing the temp workspace and temp zip;
                    // the copy already on the Desktop stays.
                    manager.CleanUp();
                }
            }, HasSelection));

        private RelayCommand _helpCommand;
        public RelayCommand HelpCommand =>
            _helpCommand ?? (_helpCommand = new RelayCommand(() =>
                Process.Start(RedirectHelper.HelpRedirect("SupportTool", VersionHelper.FirstThreeNumbersOfProgramVersion(), SelectedApplication ?? "", CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, Environment.OSVersion.Version.ToString()))));

        private RelayCommand _closeCommand;
        public RelayCommand CloseCommand =>
            _closeCommand ?? (_closeCommand = new RelayCommand(() => Application.Current.Shutdown()));
    }
}
