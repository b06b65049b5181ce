/*
 * Backs the upload settings dialog and holds the chosen folder, file name and prompt choice until
 * OK writes them to preferences. On creation it resolves which folder to show on a thread-pool
 * thread. On first run it selects or creates the ObsaDex folder; otherwise it checks that the
 * saved folder still exists. It falls back to the root in both cases, and DoneLoadingFolders turns
 * true once resolution ends. The folder picker changes only the view model's fields.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Controls;
using CommonManagedRes;
using Dropbox;
using FileSystemUI;
using PluginCommon.DataTypes;
using PluginCommon.UI;
using PluginCommon.Utils;
using WPFCommonViewModel.Command;

namespace Dropbox
{
    internal sealed class DropboxUploadSettingsVm : UploadSettingsVm
    {
        /// <summary>
        /// The button reads Upload when a file name is asked for and OK otherwise; FolderName shows
        /// loading text until the background lookup sets it.
        /// </summary>
        public DropboxUploadSettingsVm(bool promptForFileName, IntPtr parentHwnd, string defaultName = "")
            : base(promptForFileName ? PluginResources.ButtonTextUpload : PluginResources.ButtonTextOk)
        {
            _parentHwnd = parentHwnd;

            InvalidCharacters = [ '\\', '/', ':', '?', '*', '<', '>', '\"', '|' ];
            
            var preferences = PreferencesManager.Preferences;
            _uploadFolderPath = preferences.UploadFolderPath;
            FileName = defaultName;
            FolderName = PluginResources.LoadingFolders;
            ShowFileNamePrompt = promptForFileName;
            WindowTitle = ShowFileNamePrompt ? PluginResources.Dropbox_UploadingWindowTitle : PluginResources.Dropbox_UploadSettingsOptionsFormTitle;
            DoneLoadingFolders = false;
            PromptForSettings = preferences.PromptForSettings;

            if (preferences.FirstRun)
                AsyncHelper.Invoke(HandleFirstRun);
            else
                AsyncHelper.Invoke(SelectDefaultFolder);
        }

        /// <summary>
        /// Falls back to the root when no ObsaDex folder was selected. In either case it clears
        /// FirstRun, records the user in PreviousUsers and writes preferences, so later dialogs
        /// take the SelectDefaultFolder path.
        /// </summary>
        private void HandleFirstRun()
        {
            if (DropboxApi.CreateAndSelectObsaDexFolder())
            {
                FolderName = DropboxApi.ObsaDexFolderName;
                _uploadFolderPath = PreferencesManager.Preferences.UploadFolderPath;
            }
            else
            {
                FolderName = PluginResources.Dropbox_RootFolderName;
                _uploadFolderPath = "/";
            }

            var preferences = PreferencesManager.Preferences;
            preferences.FirstRun = false;
            preferences.PreviousUsers.Add(preferences.UserId);
            PreferencesManager.Write();
            DoneLoadingFolders = true;
        }

        private void SelectDefaultFolder()
        {
            // The root needs no lookup.
            if (_uploadFolderPath == "/")
            {
                FolderName = PluginResources.Dropbox_RootFolderName;
                DoneLoadingFolders = true;
                return;
            }

            // A saved path that is missing, deleted or not a folder brings a warning and a reset
            // to the root, which only OK saves.
            var folder = DropboxApi.GetMetadata(_uploadFolderPath);
            if (folder != null && folder.IsFolder && !folder.IsDeleted)
            {
                FolderName = folder.Name;
                DoneLoadingFolders = true;
                return;
            }

            PluginMessageBoxWrapper.ShowModal(_parentHwnd,
                PluginResources.Dropbox_ErrorFormTitleFolderNotFound,
                PluginResources.ErrorFolderNotFoundHeader,
                PluginResources.Dropbox_ErrorFolderNotFoundBody,
                MessageBoxImageType.Warning,
                PluginResources.ButtonTextOk);

            _uploadFolderPath = "/";
            FolderName = PluginResources.Dropbox_RootFolderName;
            DoneLoadingFolders = true;
        }

        #region Command Methods
        private RelayCommand _okCommand;
        protected override RelayCommand OkCommand => _okCommand ?? (_okCommand = new RelayCommand(OnOkCommand));

        /// <summary>
        /// Saves every setting before closing with the first button, which ShowUploadSettingsDialog
        /// treats as success.
        /// </summary>
        private void OnOkCommand()
        {
            var preferences = PreferencesManager.Preferences;
            preferences.UploadFolderPath = _uploadFolderPath;
            preferences.UploadFolderName = FolderName;
            preferences.PromptForSettings = PromptForSettings;
            preferences.FileName = FileName;
            PreferencesManager.Write();
            RequestCloseDialog(PluginDialogResult.FirstButtonPressed);
        }

        private RelayCommand _cancelCommand;
        /// <summary>
        /// Closes with the second button and writes nothing.
        /// </summary>
        protected override RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(() => RequestCloseDialog(PluginDialogResult.SecondButtonPressed)));

        private RelayCommand _selectFolderCommand;
        public override RelayCommand SelectFolderCommand => _selectFolderCommand ?? (_selectFolderCommand = new RelayCommand(OnSelectFolderCommand));

        /// <summary>
        /// Opens the shared folder tree in single-folder mode at the current path; on OK the first
        /// selected item's Id becomes the path and its Name the display name.
        /// </summary>
        private void OnSelectFolderCommand()
        {
            var fileDialog = new FileSystemUI.FileSystemFileDialog(DropboxFolderManager.Instance,
                PreferencesManager.Preferences.UserEmail,
                _uploadFolderPath,
                false)
            {
                FileSelectionMode = SelectionMode.Single,
                FileDialogMode = FileSystemFileDialog.DialogMode.Folder
            };

            fileDialog.ShowDialog();

            if (fileDialog.Result == FileSystemFileDialog.FileDialogResult.OK)
            {
                var folder = fileDialog.ViewModel.SelectedItems.First();
                FolderName = folder.Name;
                _uploadFolderPath = folder.Id;
            }
        } 
        #endregion

        private readonly IntPtr _parentHwnd;
        private string _uploadFolderPath;
    }
}
