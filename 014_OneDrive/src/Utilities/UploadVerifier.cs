/*
 * Checks two things before an upload: that the stored upload folder still exists, and that the
 * target name is free in it. When the folder is missing, the user may pick another in a
 * folders-only save dialog, and that choice is saved to the preferences. Declining either prompt
 * gives false. The name check reads the stored folder id, so the folder check should run first.
 */
using OneDrive.Authentication;
using OneDrive.FileManagement;
using PluginCommon.DataTypes;
using PluginCommon.UI;
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace OneDrive.Utilities
{
    internal sealed class UploadVerifier
    {
        private readonly AuthenticationManager _authManager;
        private readonly IPluginContext _pluginContext;

        public UploadVerifier(AuthenticationManager authManager, IPluginContext pluginContext)
        {
            _authManager = authManager;
            _pluginContext = pluginContext;
        }

        public async Task<bool> EnsureUploadFolderExistsAsync()
        {
            var fileProvider = new OneDriveFileProvider(_authManager, foldersOnly: true, pluginContext: _pluginContext);
            Preferences prefs = PreferencesManager.Prefs;

            // A missing id counts as a missing folder. An id equal to RootFolderId is accepted
            // without a request; any other id is checked with the service.
            bool folderExists = prefs.UploadFolderId != null;

            if (folderExists)
            {
                bool uploadFolderIsRootDirectory = prefs.UploadFolderId == prefs.RootFolderId;
                bool isValidFolder = uploadFolderIsRootDirectory || await fileProvider.GetFolderExistsAsync(prefs.UploadFolderId);
                folderExists = isValidFolder;
            }

            if (!folderExists)
            {
                IntPtr parentWindowHandle = _pluginContext.GetParentWindowHwnd();
                PluginDialogResult result = PluginMessageBoxWrapper.ShowModal(parentWindowHandle,
                    CommonManagedRes.PluginResources.OneDrive_ErrorDialogTitle, 
                    CommonManagedRes.PluginResources.OneDrive_ErrorFolderNotFoundHeader,
                    CommonManagedRes.PluginResources.OneDrive_ErrorFolderNotFoundBody,
                    MessageBoxImageType.Warning,
                    CommonManagedRes.PluginResources.ButtonTextSelectFolder, CommonManagedRes.PluginResources.ButtonTextCancel);

                // Any result other than the select-folder button, including closing the box, ends
                // the check with false.
                if (result != PluginDialogResult.FirstButtonPressed)
                {
                    return false;
                }

                // Allows a single selection in save mode over a folders-only provider, so the one
                // item chosen is a folder.
                var fileSysFileDialog = new FileSystemUI.FileSystemFileDialog(fileProvider, prefs.UserEmail, "", false)
                {
                    FileSelectionMode = System.Windows.Controls.SelectionMode.Single,
                    FileDialogMode = FileSystemUI.FileSystemFileDialog.DialogMode.SaveDialog
                };
                fileSysFileDialog.ShowDialog();
                var selectedFolder = fileSysFileDialog.ViewModel.SelectedItems;
                if (fileSysFileDialog.Result == FileSystemUI.FileSystemFileDialog.FileDialogResult.OK)
                {
                    prefs.UploadFolderId = selectedFolder.First().Id;
                    PreferencesManager.Write();
                }
                else
                {
                    return false;
                }
            }

            return true;
        }

        public async Task<bool> EnsureUploadFileNameDoesNotExistAsync(string fileNameWithExtension)
        {
            var fileProvider = new OneDriveFileProvider(_authManager, foldersOnly: false, pluginContext: _pluginContext);
            OneDriveFile file = await fileProvider.GetFileByNameAsync(PreferencesManager.Prefs.UploadFolderId, fileNameWithExtension);

            // Any item with that name, whether a file or a folder, blocks the upload.
            if (file != null)
            {
                MessageBox.Show(
                    string.Format(CultureInfo.InvariantCulture, CommonManagedRes.PluginResources.ErrorFileExistsBodyText, fileNameWithExtension),
                    CommonManagedRes.PluginResources.ErrorFileExistsTitle, MessageBoxButton.OK);

                return false;
            }

            return true;
        }
    }
}
