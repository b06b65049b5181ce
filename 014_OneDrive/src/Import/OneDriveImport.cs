/*
 * Signs the user in, shows the drive browser with files visible, and on OK passes the selection to
 * a Downloader that feeds the import listener. Choosing Change User resets the preferences, signs
 * out and starts the whole flow again. If sign-in fails, the call ends without showing anything.
 */
using OneDrive.Authentication;
using OneDrive.Utilities;
using System;
using System.Windows;
using System.Windows.Interop;
using FileSystemUI;
using OneDrive.FileManagement;
using ObsaDex.ExtensibilityFramework;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Import;

namespace OneDrive.Import
{
    /// <summary>
    /// Import plugin for OneDrive that launches an import dialog.
    /// </summary>
    /// <seealso cref="ObsaDexImport" />
    /// <seealso cref="IDisposable" />
    public sealed class OneDriveImport : ObsaDexImport, IDisposable
    {
        private readonly AuthenticationManager _authManager;

        public OneDriveImport(ObsaDexPlugin plugin, IAppContextProvider appContextProvider, string moduleId)
            : base(plugin, appContextProvider, moduleId)
        {
            // Token cache files are kept in this import's settings directory.
            TokenCacheHelper.SetCachePath(SettingsDirectory);
            _authManager = new AuthenticationManager(PluginContext);
        }

        /// <summary>
        /// Static, so the current dialog can be reached without an instance. It holds a value only
        /// from its creation until the end of the result switch below.
        /// </summary>
        public static FileSystemFileDialog ImportDialog { get; private set; }

        public override async System.Threading.Tasks.Task ImportFilesAsync(IImportListener listener)
        {
            IntPtr parentHwnd = PluginContext.GetParentWindowHwnd();
            if (await _authManager.SignInAsync())
            {
                ImportDialog = new FileSystemUI.FileSystemFileDialog(new OneDriveFileProvider(_authManager, foldersOnly: false, pluginContext: PluginContext), PreferencesManager.Prefs.UserEmail, "", false);
                // Setting Owner ties the WPF dialog to the host's native window, so the dialog
                // stays above that window.
                new WindowInteropHelper(ImportDialog)
                {
                    Owner = parentHwnd
                };
                ImportDialog.IsVisibleChanged += (object sender, DependencyPropertyChangedEventArgs e) =>
                {
                    // Each time the dialog becomes visible, it is activated and brought into view.
                    if ((bool)e.NewValue)
                    {
                        ImportDialog.Activate();
                        ImportDialog.BringIntoView();
                    }
                };
                ImportDialog.ShowDialog();

                switch (ImportDialog.Result)
                {
                    case FileSystemUI.FileSystemFileDialog.FileDialogResult.OK:
                    {
                        using (var downloader = new Downloader(_authManager, ImportDialog.ViewModel.SelectedItems, listener, parentHwnd))
                        {
                            await downloader.DownloadFilesAsync();
                            break;
                        }
                    }
                    case FileSystemUI.FileSystemFileDialog.FileDialogResult.ChangeUser:
                    {
                        PreferencesManager.Reset();
                        _authManager.SignOut();
                        // The nested call runs its own dialog and download; this outer call
                        // carries on only after that whole flow has finished.
                        await ImportFilesAsync(listener);
                        break;
                    }

                    case FileSystemUI.FileSystemFileDialog.FileDialogResult.Cancel:
                        break;
                }

                ImportDialog = null;
            }
        }

        public void Dispose()
        {
            _authManager?.Dispose();
        }
    }
}
