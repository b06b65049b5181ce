/*
 * Asks the UI for a restore file and returns the chosen path, or an empty string when the dialog
 * reports no selection.
 */
namespace Library.LibraryRestore
{
    internal sealed class LibraryRestoreHandler : ILibraryRestore
    {
        private readonly UI.LibraryLocation.ILibraryLocationUI _ui;

        public LibraryRestoreHandler(UI.LibraryLocation.ILibraryLocationUI ui)
        {
            _ui = ui;
        }

        public string PromptForLibraryRestore()
        {
            if (_ui.ShowRestoreFileSelectDialog(out var path))
            {
                return path;
            }

            return string.Empty;
        }
    }
}
