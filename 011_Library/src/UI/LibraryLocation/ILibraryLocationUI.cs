using System;

namespace Library.UI.LibraryLocation
{
    /// <summary>
    /// Button ids of the missing-library prompt; 0 is a close without a button.
    /// </summary>
    public enum LibraryLocationActionTaken : uint
    {
        Quit = 1,
        SelectedLocation = 2,
        RecreateInNewLocation = 3
    }

    public interface ILibraryLocationUI
    {
        string ShowMissingLibraryDialog(string currentLocation, bool movingDisabled, Func<LibraryLocationViewModel> selectLocationFunc);
        bool ShowFolderSelectDialog(out string selectedFolder);
        bool ShowRestoreFileSelectDialog(out string selectedFile);
        bool ShowLibraryLocationDialog(LibraryLocationDialogViewModel model, bool showWarning);
    }
}
