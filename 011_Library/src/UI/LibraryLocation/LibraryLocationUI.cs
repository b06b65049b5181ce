/*
 * Shows the dialogs used when the library folder is missing or has to be chosen. These are a
 * message box offering recreate, choose-folder and quit actions, folder and archive file pickers,
 * and the library location window. The pickers and the location window are shown against the
 * handle from the parent window wrapper. The directory wrapper is used only to test whether the
 * library's drive root exists, and the redirect launches the help link.
 */
using Microsoft.WindowsAPICodePack.Dialogs;
using SnagitCommonDotNet.Redirect;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;
using SnagitCommonDotNetRes;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using WPFCommonViewModel.Command;

namespace Library.UI.LibraryLocation
{
    [ExcludeFromCodeCoverage]
    internal sealed class LibraryLocationUI : ILibraryLocationUI
    {
        #region Fields
        private readonly IDirectory _directory;
        private readonly IParentWindowWrapper _parentWindow;
        private readonly IRedirect _redirect;
        #endregion

        #region Ctor
        public LibraryLocationUI(IDirectory directory, IParentWindowWrapper parentWindow, IRedirect redirect)
        {
            _directory = directory;
            _parentWindow = parentWindow;
            _redirect = redirect;
        }
        #endregion

        #region Methods
        /// <summary>
        /// Returns the folder path to use for the library, or an empty string when the user quits.
        /// Recreate returns currentLocation unchanged, and choose-folder returns the path from
        /// selectLocationFunc. Two facts decide which buttons appear: whether the root of
        /// currentLocation exists and whether moving is disabled. Recreate is not offered when the
        /// drive is missing, and choose-folder is not offered when moving is disabled.
        /// </summary>
        public string ShowMissingLibraryDialog(string currentLocation, bool movingDisabled, Func<LibraryLocationViewModel> selectLocationFunc)
        {
            CustomMessageBox dialog;

            // GetDirectoryRoot gives the root, for example D:\ for D:\Library. A missing root
            // therefore means the whole drive is unavailable, not only the folder.
            bool driveDoesNotExist = !_directory.Exists(_directory.GetDirectoryRoot(currentLocation));
            // Drive missing and moving disabled: quit is the only button, so the result is always
            // an empty string.
            if (driveDoesNotExist && movingDisabled)
            {
                dialog = new CustomMessageBox(
                    string.Format(Resources.MissingLibraryMissingDriveNoMoveBodyText, currentLocation),
                    Resources.SnagitLibraryDialogTitle,
                    Resources.MissingLibraryHeaderText,
                    CustomMessageBoxIconType.Error);
                dialog.AddButton(Resources.MissingLibraryQuitSnagitButtonText, (uint)LibraryLocationActionTaken.Quit, false, true);
            }
            else if (driveDoesNotExist)
            {
                // Drive missing but moving allowed: quit or choose another folder, plus the help
                // link.
                dialog = new CustomMessageBox(
                    string.Format(Resources.MissingLibraryMissingDriveBodyText, currentLocation),
                    Resources.SnagitLibraryDialogTitle,
                    Resources.MissingLibraryHeaderText,
                    CustomMessageBoxIconType.Error);
                dialog.AddButton(Resources.MissingLibraryQuitSnagitButtonText, (uint)LibraryLocationActionTaken.Quit, false, true);
                dialog.AddButton(Resources.MissingLibraryChooseFolderButtonText, (uint)LibraryLocationActionTaken.SelectedLocation, false, false);
                dialog.RedirectCommand = new RelayCommand(
                    () => _redirect.LaunchHelpRedirect(Redirects.HelpLibraryLocation));
            }
            else if (movingDisabled)
            {
                // Folder missing on an existing drive, with moving disabled: recreate or quit. The
                // body text is formatted with both button captions.
                dialog = new CustomMessageBox(
                    string.Format(Resources.MissingLibraryMissingFolderNoMoveBodyText, currentLocation, Resources.MissingLibraryRecreateButtonText, Resources.MissingLibraryQuitSnagitButtonText),
                    Resources.SnagitLibraryDialogTitle,
                    Resources.MissingLibraryHeaderText,
                    CustomMessageBoxIconType.Error);
                dialog.AddButton(Resources.MissingLibraryRecreateButtonText, (uint)LibraryLocationActionTaken.RecreateInNewLocation, false, true);
                dialog.AddButton(Resources.MissingLibraryQuitSnagitButtonText, (uint)LibraryLocationActionTaken.Quit, true, false);
            }
            else
            {
                // Folder missing and moving allowed: all three actions plus the help link.
                dialog = new CustomMessageBox(
                    string.Format(Resources.MissingLibraryMissingFolderBodyText, currentLocation, Resources.MissingLibraryRecreateButtonText, Resources.MissingLibraryChooseFolderButtonText),
                    Resources.SnagitLibraryDialogTitle,
                    Resources.MissingLibraryHeaderText,
                    CustomMessageBoxIconType.Error);
                dialog.AddButton(Resources.MissingLibraryRecreateButtonText, (uint)LibraryLocationActionTaken.RecreateInNewLocation, false, true);
                dialog.AddButton(Resources.MissingLibraryChooseFolderButtonText, (uint)LibraryLocationActionTaken.SelectedLocation, false, false);
                dialog.AddButton(Resources.MissingLibraryQuitSnagitButtonText, (uint)LibraryLocationActionTaken.Quit, true, false);
                dialog.RedirectCommand = new RelayCommand(
                    () => _redirect.LaunchHelpRedirect(Redirects.HelpLibraryLocation));
            }

            string selectedLocation = string.Empty;
            // Runs while the message box is still open, so the choose-folder button can run the
            // picker before the box closes.
            WeakEventManager<CustomMessageBox, CustomMessageBoxEventArgs>.AddHandler(dialog, "ButtonSelected", (sender, args) =>
            {
                if (args.ButtonId == (uint)LibraryLocationActionTaken.SelectedLocation)
                {
                    LibraryLocationViewModel newLocation = selectLocationFunc();
                    if (newLocation == null)
                    {
                        // Setting Close to false keeps the message box open when no location was
                        // returned, so the user can choose again or pick another action.
                        args.Close = false;
                        return;
                    }
                    selectedLocation = newLocation.FolderPath;
                }
            });
            uint result = dialog.ShowDialog();
            // The pressed button's id comes back as the result. Recreate yields the current path;
            // quit leaves selectedLocation empty.
            if (result == (uint)LibraryLocationActionTaken.RecreateInNewLocation)
            {
                selectedLocation = currentLocation;
            }

            return selectedLocation;
        }

        /// <summary>
        /// Shows a single-folder picker. On Ok it returns true with the folder path; otherwise it
        /// returns false with an empty string. The dialog is disposed before returning in both
        /// cases.
        /// </summary>
        public bool ShowFolderSelectDialog(out string selectedFolder)
        {
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = true;
                dialog.Multiselect = false;
                CommonFileDialogResult result = dialog.ShowDialog(_parentWindow.Handle);
                if (result == CommonFileDialogResult.Ok)
                {
                    selectedFolder = dialog.FileName;
                    return true;
                }
            }
            selectedFolder = string.Empty;
            return false;
        }

        /// <summary>
        /// Same result contract as ShowFolderSelectDialog, but for a single archive file; the
        /// filter and default name limit the view to the archive extension.
        /// </summary>
        public bool ShowRestoreFileSelectDialog(out string selectedFile)
        {
            using (var dialog = new CommonOpenFileDialog())
            {
                dialog.IsFolderPicker = false;
                dialog.Multiselect = false;
                dialog.Filters.Add(new CommonFileDialogFilter(
                    Resources.LibraryRestoreFilterDisplayName, ".snagarchive"));
                dialog.DefaultFileName = "*.snagarchive";
                dialog.Title = Resources.LibraryRestoreTitleText;
                CommonFileDialogResult result = dialog.ShowDialog(_parentWindow.Handle);
                if (result == CommonFileDialogResult.Ok)
                {
                    selectedFile = dialog.FileName;
                    return true;
                }

                selectedFile = string.Empty;
                return false;
            }
        }

        /// <summary>
        /// True only when the window closes through confirmation. ShowDialog returns a nullable
        /// bool, so both false and null give false.
        /// </summary>
        public bool ShowLibraryLocationDialog(LibraryLocationDialogViewModel model, bool showWarning)
        {
            var dialog = new LibraryLocationDialog(model, showWarning);
            return dialog.ShowDialog(_parentWindow.Handle) == true;
        }
        #endregion
    }
}
