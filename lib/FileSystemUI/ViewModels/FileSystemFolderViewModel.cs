/*
 * Represents one drive entry as a tree node. Name, IsSelected and IsExpanded notify through
 * ViewModelBase. FolderSelected and FolderExpanded fire only when IsSelected or IsExpanded changes
 * to true, so the provider listening on them is told once per transition and never on deselect or
 * collapse. Items holds the children, which may include loading placeholders that the dialog
 * skips.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using WPFCommonViewModel.ViewModel;

namespace FileSystemUI.ViewModels
{
    /// <summary>
    /// One file or folder of a cloud drive. The tree sets IsSelected and IsExpanded, which raise
    /// FolderSelected and FolderExpanded so that the provider can load the next level.
    /// </summary>
    public class FileSystemFolderViewModel : ViewModelBase
    {
        public enum FileType
        {
            Folder,
            File
        }

        private string _name;
        private bool _isSelected;
        private bool _isExpanded;

        public FileSystemFolderViewModel(string name, string id, FileType type, string fileSize = null, string lastModified = null, string url = null)
        {
            _name = name;
            Id = id;
            Type = type;
            FileSize = fileSize;
            LastModified = lastModified;
            Url = url;
        }

        public event EventHandler FolderSelected;
        public event EventHandler FolderExpanded;

        public string Name
        {
            get => _name;
            set => SetProperty(ref _name, value);
        }

        public string Id { get; }

        public FileType Type { get; set; }

        public FileSystemFolderViewModel Parent { get; set; }

        public ObservableCollection<FileSystemFolderViewModel> Items { get; } = new ObservableCollection<FileSystemFolderViewModel>();

        public bool IsLoadingPlaceholder { get; set; }

        public bool IsSelectable { get; set; } = true;

        public string Extension { get; protected set; }

        public string FileSize { get; }

        public string LastModified { get; }

        public string Url { get; }

        /// <summary>
        /// Parses with the invariant culture, so "1024.5" gives 1024.5. Null, empty or text such as
        /// "1,024" fails the parse and gives 0.
        /// </summary>
        public double FileSizeAsDouble => double.TryParse(FileSize, NumberStyles.Float, CultureInfo.InvariantCulture, out var size) ? size : 0;

        public bool IsFolderType => Type == FileType.Folder;

        public bool IsSelected
        {
            get => _isSelected;
            set
            {
                // Events fire only when SetProperty reports a change to true; setting true twice
                // raises FolderSelected once.
                if (SetProperty(ref _isSelected, value) && value)
                {
                    FolderSelected?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        public bool IsExpanded
        {
            get => _isExpanded;
            set
            {
                if (SetProperty(ref _isExpanded, value) && value)
                {
                    FolderExpanded?.Invoke(this, EventArgs.Empty);
                }
            }
        }
    }
}
