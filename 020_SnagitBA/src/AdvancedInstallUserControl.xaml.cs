/*
 * Backs the advanced install options panel: Init copies the install folder and three flag strings
 * from the bootstrapper into the controls, and each checkbox handler writes a variable back
 * through the bootstrapper. The folder picker runs in a loop. Each pass shows a folder dialog and
 * checks the pick against an existing installation. It then either stores the folder as
 * INSTALLDIR, shows an error through the bootstrapper window, or opens an invalid-destination
 * window whose result decides whether the picker reopens. Init must run first, since the checkbox
 * handlers do nothing while the bootstrapper field is still null.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using Microsoft.WindowsAPICodePack.Dialogs;
using SnagitBA.Helpers;

namespace SnagitBA
{
    public partial class AdvancedInstallUserControl : UserControl
    {
        /// <summary>
        /// Set once by Init and null until then; the checkbox handlers skip their writes while it
        /// is null.
        /// </summary>
        private SnagitBootstrapperApplication _bootstrapper;

        /// <summary>
        /// Used only to test whether a chosen folder already holds an installation.
        /// </summary>
        private readonly SnagitInstallationPathLocator _installationPathLocator;

        public AdvancedInstallUserControl()
        {
            // Merged before InitializeComponent so resources from the shared dictionary are
            // available while the XAML loads.
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);
            InitializeComponent();

            _installationPathLocator = new SnagitInstallationPathLocator(new RegistryAccessor());
        }

        /// <summary>
        /// Only the first call takes effect; later calls return at once and keep the first
        /// bootstrapper.
        /// </summary>
        public void Init(SnagitBootstrapperApplication application)
        {
            if (_bootstrapper != null)
            {
                return;
            }

            _bootstrapper = application;

            InstallLocationTextBox.Text = _bootstrapper.GetInstallDir();
            // A box is checked only when its string is exactly "1"; null, empty or "0" all leave
            // it unchecked.
            StartSnagitWithWindowsCheckBox.IsChecked = string.Equals(_bootstrapper?.GetString("TSC_START_AUTO"), "1");
            FTPAccessoryCheckBox.IsChecked = string.Equals(_bootstrapper?.GetString("TSC_ALLOW_FTP"), "1");
            DisableSQLCECheckbox.IsChecked = string.Equals(_bootstrapper?.GetString("TSC_DISABLE_SQLCE"), "1");
        }

        private void InstallLocationBrowseButton_Click(object sender, RoutedEventArgs e)
        {
            SelectDestinationFolder();
        }

        public void SelectDestinationFolder()
        {
            // ProgramW6432 names the 64-bit Program Files folder even from a 32-bit process; when
            // it is unset, the framework's Program Files path is used as the starting folder
            // instead.
            var environmentVariable = Environment.GetEnvironmentVariable("ProgramW6432");
            if (string.IsNullOrEmpty(environmentVariable))
            {
                environmentVariable = Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            }

            // If the owner window cannot be found, the exception is swallowed and the handle stays
            // IntPtr.Zero, so the dialog opens without an owner.
            var parentWindowHandle = IntPtr.Zero;
            try
            {
                parentWindowHandle = new WindowInteropHelper(Window.GetWindow(this)).Handle;
            }
            catch
            {
            }

            // A pass returns true only when the user asks to pick again from the
            // invalid-destination window; cancelling, storing a folder or showing the location
            // error all end the loop.
            var shouldReopenDestinationFolderDialog = true;

            while (shouldReopenDestinationFolderDialog) {
                shouldReopenDestinationFolderDialog = ShowSelectDestinationFolderDialog(environmentVariable, parentWindowHandle);
            }
        }

        /// <summary>
        /// Returns whether the picker should reopen. A cancelled or closed dialog never reopens,
        /// but may first show the non-default location error if the bootstrapper asks for it.
        /// </summary>
        private bool ShowSelectDestinationFolderDialog(string programFilesPath, IntPtr windowHandle)
        {
            using (var commonOpenFileDialog = new CommonOpenFileDialog())
            {
                commonOpenFileDialog.IsFolderPicker = true;
                commonOpenFileDialog.Multiselect = false;
                commonOpenFileDialog.InitialDirectory = programFilesPath;
                if (commonOpenFileDialog.ShowDialog(windowHandle) == CommonFileDialogResult.Ok)
                {
                    var selectedFolder = commonOpenFileDialog.FileName;
                    return ValidateDestinationFolder(selectedFolder);
                }

                if (_bootstrapper.ShouldShowNonDefaultLocationError())
                {
                    _bootstrapper.Window.ShowNonDefaultLocationError();
                }

                return false;
            }
        }

        /// <summary>
        /// A folder that already holds an installation is rejected: either the non-default location
        /// error is shown and the loop ends, or the invalid-destination window decides whether to
        /// reopen. Any other folder is stored, and false ends the loop.
        /// </summary>
        private bool ValidateDestinationFolder(string selectedFolder)
        {
            if (_installationPathLocator.IsSnagitInstalledAtLocation(int.Parse("25"), selectedFolder))
            {
                if (_bootstrapper.ShouldShowNonDefaultLocationError())
                {
                    _bootstrapper.Window.ShowNonDefaultLocationError();
                    return false;
                }

                return ShowInvalidDestinationFolderDialog();
            }

            SetDestinationFolder(selectedFolder);
            return false;
        }

        private void SetDestinationFolder(string selectedFolder)
        {
            // Reads INSTALLDIR back after writing it, so the text box shows the value as the
            // bootstrapper holds it.
            _bootstrapper.SetString("INSTALLDIR", selectedFolder);
            InstallLocationTextBox.Text = _bootstrapper.GetString("INSTALLDIR");
        }

        private bool ShowInvalidDestinationFolderDialog()
        {
            // The window is given the current install directory; if finding the owner throws, the
            // window is shown unowned.
            var invalidDestinationWindow = new InvalidDestinationWindow(_bootstrapper.GetInstallDir());
            try
            {
                var parentWindow = Window.GetWindow(this);
                invalidDestinationWindow.Owner = parentWindow;
            }
            catch { }

            // A null or false dialog result becomes false, so only an explicit true reopens the
            // folder picker.
            return invalidDestinationWindow.ShowDialog().GetValueOrDefault();
        }

        private void StartSnagitCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Flips the stored value rather than reading the checkbox: "1" becomes "0", and
            // anything else, including an unset value, becomes "1".
            _bootstrapper?.SetString("TSC_START_NOW", string.Equals(_bootstrapper.GetString("TSC_START_NOW"), "1") ? "0" : "1");
        }

        private void DesktopShortcutsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Flips between "1" and empty: a stored "1" becomes "", and any other value becomes
            // "1".
            _bootstrapper?.SetString("TSC_DESKTOP_LINK", string.Equals(_bootstrapper.GetString("TSC_DESKTOP_LINK"), "1") ? "" : "1");
        }

        private void StartSnagitWithWindowsCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkbox)
            {
                // An indeterminate (null) check state counts as unchecked, so the variable is
                // written as "0".
                var startSnagitWithWindows = checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
                _bootstrapper?.SetString("TSC_START_AUTO", startSnagitWithWindows ? "1" : "0");
            }
        }

        private void SnagitPrinterCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Inverted toggle: a stored "0" becomes empty, and any other value becomes "0".
            _bootstrapper?.SetString("TSC_FEATURE_PRINTER", string.Equals(_bootstrapper.GetString("TSC_FEATURE_PRINTER"), "0") ? "" : "0");
        }

        private void ExplorerMenuCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkbox)
            {
                var explorerMenu = checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
                _bootstrapper?.SetString("TSC_FEATURE_EXPLORERMENU", explorerMenu ? "1" : "0");
            }
        }

        private void WordAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            // Each accessory handler passes only its feature variable name; the change itself
            // happens inside the bootstrapper's TogglePluginEnabled.
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_WORDACCESSORY");
        }

        private void ExcelAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_EXCELACCESSORY");
        }

        private void PowerPointAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_POWERPOINTACCESSORY");
        }

        private void OneNoteAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_ONENOTEACCESSORY");
        }

        private void ScreencastAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_SCREENCASTACCESSORY");
        }

        private void CamtasiaStudioAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_CAMTASIASTUDIOACCESSORY");
        }

        private void CamtasiaOnlineAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_CAMTASIAONLINEACCESSORY");
        }

        private void YoutubeAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_YOUTUBEACCESSORY");
        }

        private void GoogleDriveAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_GOOGLEDRIVEACCESSORY");
        }

        private void DropboxAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_DROPBOXACCESSORY");
        }

        private void OneDriveAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_ONEDRIVEACCESSORY");
        }

        private void SlackAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_SLACKACCESSORY");
        }

        private void BoxAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_BOXACCESSORY");
        }

        private void EvernoteAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_EVERNOTEACCESSORY");
        }

        private void TwitterAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_TWITTERACCESSORY");
        }

        private void SharePointAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_SHAREPOINTACCESSORY");
        }

        private void MicrosoftTeamsAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            _bootstrapper?.TogglePluginEnabled("TSC_FEATURE_MICROSOFTTEAMSACCESSORY");
        }

        private void FTPAccessoryCheckBox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkbox)
            {
                // Writes from the checkbox state in the same "1"/"0" form that Init reads for
                // TSC_ALLOW_FTP.
                var allowFtp = checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
                _bootstrapper?.SetString("TSC_ALLOW_FTP", allowFtp ? "1" : "0");
            }
        }
        private void DisableSQLCECheckbox_Checked(object sender, RoutedEventArgs e)
        {
            if (sender is CheckBox checkbox)
            {
                // Same explicit-state pattern as the FTP handler; a null state writes "0".
                var disableSQLCE = checkbox.IsChecked.HasValue && checkbox.IsChecked.Value;
                _bootstrapper?.SetString("TSC_DISABLE_SQLCE", disableSQLCE ? "1" : "0");
            }
        }
    }
}
