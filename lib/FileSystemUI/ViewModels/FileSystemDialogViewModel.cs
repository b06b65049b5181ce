/*
 * Holds the dialog's bindable state. IsLoading starts true and is cleared once the hierarchy has
 * loaded. SelectedItems is a plain list that the dialog clears and refills on each selection
 * change, so it raises no change notifications of its own.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using WPFCommonViewModel.ViewModel;

namespace FileSystemUI.ViewModels
{
    /// <summary>
    /// The dialog's state: the drive's top folders, the folder open in the list, and what is chosen.
    /// </summary>
    public sealed class FileSystemDialogViewModel : ViewModelBase
    {
        private FileSystemFolderViewModel _currentFolder;
        private bool _isLoading = true;

        public string UserEmail { get; set; }

        public ObservableCollection<FileSystemFolderViewModel> Folders { get; } = new ObservableCollection<FileSystemFolderViewModel>();

        public FileSystemFolderViewModel CurrentFolder
        {
            get => _currentFolder;
            set => SetProperty(ref _currentFolder, value);
        }

        public bool IsLoading
        {
            get => _isLoading;
            set => SetProperty(ref _isLoading, value);
        }

        public List<FileSystemFolderViewModel> SelectedItems { get; } = new List<FileSystemFolderViewModel>();
    }
}
