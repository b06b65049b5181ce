/*
 * Lets the user pick items from a drive hierarchy. OnLoaded fetches the top folders from the
 * import manager off the UI thread, fills the view model and selects a start folder. Selecting in
 * the tree sets CurrentFolder. Every tree or list change runs UpdateSelection, which rebuilds
 * ViewModel.SelectedItems and enables OK only when something qualifies. OK and Change user record
 * Result and close the window, so callers read Result and SelectedItems after it closes.
 */
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using FileSystemUI.Interfaces;
using FileSystemUI.ViewModels;

namespace FileSystemUI
{
    /// <summary>
    /// Browses a cloud drive through an IImportManager: folders in a tree, the open folder's items
    /// in a list. OK hands the chosen items on in ViewModel.SelectedItems: the items chosen in the
    /// list, else the open folder (in the folder modes only folders count).
    /// </summary>
    public partial class FileSystemFileDialog : Window
    {
        public enum DialogMode
        {
            OpenMode,
            SaveDialog,
            Folder
        }

        public enum FileDialogResult
        {
            Cancel,
            OK,
            ChangeUser
        }

        private readonly IImportManager _importManager;
        private readonly string _initialFolder;

        public FileSystemFileDialog(IImportManager importManager, string userEmail, string initialFolder, bool unused)
        {
            InitializeComponent();
            _importManager = importManager;
            _initialFolder = initialFolder;
            ViewModel = new FileSystemDialogViewModel { UserEmail = userEmail };
            DataContext = ViewModel;
            Title = userEmail;
        }

        public FileSystemDialogViewModel ViewModel { get; }

        public SelectionMode FileSelectionMode
        {
            get => ItemList.SelectionMode;
            set => ItemList.SelectionMode = value;
        }

        public DialogMode FileDialogMode { get; set; }

        /// <summary>
        /// Stays at Cancel, the enum's first value, when the window closes any way other than OK or
        /// Change user.
        /// </summary>
        public FileDialogResult Result { get; private set; }

        /// <summary>
        /// SaveDialog and Folder both count as folder modes; only OpenMode lets files be chosen.
        /// </summary>
        private bool FoldersOnly => FileDialogMode != DialogMode.OpenMode;

        /// <summary>
        /// The providers block on network calls, so the hierarchy is fetched off the UI thread.
        /// </summary>
        private async void OnLoaded(object sender, RoutedEventArgs e)
        {
            // The await resumes on the UI thread, so the loop below adds to the bound collection
            // there.
            var folders = await Task.Run(() => _importManager.GetFullDriveHierarchy());
            foreach (var folder in folders)
            {
                ViewModel.Folders.Add(folder);
            }
            ViewModel.IsLoading = false;
            // Only the top folders and their direct children are searched for the initial Id. With
            // no match the first top folder is used, and with an empty hierarchy start is null and
            // nothing is selected.
            var start = folders.SelectMany(folder => folder.Items.Concat(new[] { folder }))
                .FirstOrDefault(folder => folder.Id == _initialFolder) ?? folders.FirstOrDefault();
            if (start != null)
            {
                start.IsSelected = true;
            }
        }

        private void OnFolderChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            ViewModel.CurrentFolder = e.NewValue as FileSystemFolderViewModel;
            UpdateSelection();
        }

        private void OnSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpdateSelection();
        }

        private void OnItemDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Placeholders and files are ignored. The open folder is expanded first, raising its
            // FolderExpanded, and then the clicked child is selected, raising its FolderSelected.
            if (ItemList.SelectedItem is FileSystemFolderViewModel item && item.IsFolderType && !item.IsLoadingPlaceholder)
            {
                if (ViewModel.CurrentFolder != null)
                {
                    ViewModel.CurrentFolder.IsExpanded = true;
                }
                item.IsSelected = true;
            }
        }

        private void UpdateSelection()
        {
            // Every selected list item must be a FileSystemFolderViewModel, or Cast throws.
            var chosen = ItemList.SelectedItems.Cast<FileSystemFolderViewModel>().ToList();
            // The open folder stands in only when the list has no selection at all, and this
            // happens before the filter. For example, in Folder mode with one file selected, the
            // file is filtered out, the open folder is not added, and OK stays disabled.
            if (chosen.Count == 0 && ViewModel.CurrentFolder != null && FoldersOnly)
            {
                chosen.Add(ViewModel.CurrentFolder);
            }
            chosen = chosen.Where(item => item.IsSelectable && !item.IsLoadingPlaceholder && (item.IsFolderType || !FoldersOnly)).ToList();
            // The list is refilled in place, so anyone holding a reference to SelectedItems sees
            // the new choice.
            ViewModel.SelectedItems.Clear();
            ViewModel.SelectedItems.AddRange(chosen);
            OkButton.IsEnabled = chosen.Count > 0;
        }

        private void OnOk(object sender, RoutedEventArgs e)
        {
            Result = FileDialogResult.OK;
            Close();
        }

        private void OnChangeUser(object sender, RoutedEventArgs e)
        {
            Result = FileDialogResult.ChangeUser;
            Close();
        }
    }
}
