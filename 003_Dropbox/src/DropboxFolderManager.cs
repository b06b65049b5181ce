/*
 * Builds the Dropbox folder tree shown by the file dialog, loading it one level ahead of the user.
 * The root's children are listed synchronously. Each child then gets a placeholder and a
 * thread-pool load of its own subfolders, which replaces the placeholder on the UI thread.
 * Selecting or expanding a folder starts the same load for each of its children, deferred through
 * ChildrenLoaded while the folder's own load is still running (IsLoadingChildren).
 */
using CommonManagedRes;
using Dropbox.Api.Files;
using FileSystemUI.Interfaces;
using FileSystemUI.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using Stream = System.IO.Stream;

namespace Dropbox
{
    sealed class DropboxFolder : FileSystemFolderViewModel
    {
        public DropboxFolder(Metadata metaData)
            : base(metaData.Name, metaData.PathDisplay, FileType.Folder)
        {
        }

        public DropboxFolder(string name, string path)
            : base(name, path, FileType.Folder)
        {
        }

        /// <summary>
        /// LoadChildItems passes this base Id to GetMetadata as the folder's Dropbox path.
        /// </summary>
        public string FolderPath => Id;

        public bool IsLoadingChildren { get; set; }
        public event EventHandler ChildrenLoaded;

        public void OnChildrenLoaded() => ChildrenLoaded?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// This class is used by FileSystemFileDialog to display files and folders in a TreeView and 
    /// GridView. Only folders are needed and displayed for Dropbox. 
    /// </summary>
    sealed class DropboxFolderManager : IImportManager
    {
        /// <summary>
        /// Created on first access and then reused by every dialog.
        /// </summary>
        public static DropboxFolderManager Instance => _instance ?? (_instance = new DropboxFolderManager());

        private DropboxFolderManager() { }

        #region FolderHierarchy

        /// <summary>
        /// The root gets no handlers and no background load, because its children are fetched here
        /// directly.
        /// </summary>
        private DropboxFolder GetFolderHierarchy()
        {
            var rootFolder = new DropboxFolder(CommonManagedRes.PluginResources.Dropbox_RootFolderName, "/");
            foreach (var childFolderMetadata in DropboxApi.GetRootFolders())
            {
                var childFolder = new DropboxFolder(childFolderMetadata) { Parent = rootFolder };
                childFolder.FolderSelected += OnFolderSelectedOrExpanded;
                childFolder.FolderExpanded += OnFolderSelectedOrExpanded;
                LoadChildItems(childFolder);
                rootFolder.Items.Add(childFolder);
            }

            return rootFolder;
        }

        /// <summary>
        /// The placeholder stays until AddChildrenToFolder replaces it, or it is cleared when
        /// metadata cannot be read, which leaves the folder empty. In both cases the flag is reset
        /// and ChildrenLoaded is raised.
        /// </summary>
        private void LoadChildItems(DropboxFolder folder)
        {
            folder.IsLoadingChildren = true;
            // Items is bound to the UI, and this also runs on a pool thread (GetFolderHierarchy).
            System.Windows.Application.Current.Dispatcher.Invoke(() => folder.Items.Add(new DropboxFolder(CommonManagedRes.PluginResources.LoadingFolders, "")
            {
                IsLoadingPlaceholder = true,
                Type = FileSystemFolderViewModel.FileType.File
            }));

            AsyncHelper.Invoke(() =>
            {
                var folderMetaData = DropboxApi.GetMetadata(folder.FolderPath);
                if (folderMetaData != null)
                {
                    AddChildrenToFolder(folder, folderMetaData);
                }
                System.Windows.Application.Current.Dispatcher.Invoke(() =>
                {
                    if (folderMetaData == null)
                    {
                        folder.Items.Clear();
                    }
                    folder.IsLoadingChildren = false;
                    folder.OnChildrenLoaded();
                });
            });
        }

        /// <summary>
        /// Fetches subfolders off the UI thread, then swaps out the placeholder in one dispatcher
        /// call. It wires the same handlers so each new folder prefetches its children when first
        /// selected or expanded.
        /// </summary>
        private void AddChildrenToFolder(DropboxFolder parent, Metadata metadata)
        {
            var childFolders = DropboxApi.GetChildFolders(metadata.PathLower);
            System.Windows.Application.Current.Dispatcher.Invoke(() =>
            {
                parent.Items.Clear();
                foreach (var childFolderMetaData in childFolders)
                {
                    var childFolder = new DropboxFolder(childFolderMetaData) { Parent = parent };
                    childFolder.FolderSelected += OnFolderSelectedOrExpanded;
                    childFolder.FolderExpanded += OnFolderSelectedOrExpanded;
                    parent.Items.Add(childFolder);
                }
            });
        }

        #endregion

        #region Events

        private void OnFolderSelectedOrExpanded(object sender, EventArgs args)
        {
            if (!(sender is DropboxFolder folder)) return;
            
            // Removing both handlers first means each folder starts loading its children at most
            // once.
            folder.FolderSelected -= OnFolderSelectedOrExpanded;
            folder.FolderExpanded -= OnFolderSelectedOrExpanded;
            // Waiting for ChildrenLoaded ensures Items holds real subfolders, not the placeholder,
            // when they are iterated.
            if (folder.IsLoadingChildren)
                folder.ChildrenLoaded += (_, _) => HandleFolderSelection(folder);
            else
                HandleFolderSelection(folder);
        }

        private void HandleFolderSelection(DropboxFolder folder)
        {
            folder.Items.ToList().ForEach(item => LoadChildItems(item as DropboxFolder));
        }

        #endregion

        public List<FileSystemFolderViewModel> GetFullDriveHierarchy()
        {
            return new List<FileSystemFolderViewModel>{ GetFolderHierarchy() };
        }

        private static DropboxFolderManager _instance;
    }
}
