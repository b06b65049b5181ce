/*
 * Builds the drive tree for the file-system dialog and answers lookups on single items in the
 * signed-in user's drive. The root and its direct children are fetched at once, and each
 * first-level child then fills itself in the background. Deeper levels load only when a folder is
 * first selected or expanded, through handlers that AddChildrenToFolder attaches. Every change to
 * Items goes through the WPF dispatcher, because the network work may continue off the UI thread.
 * The lookup methods give null or false when a request returns no body.
 */
using FileSystemUI.Interfaces;
using FileSystemUI.ViewModels;
using Newtonsoft.Json.Linq;
using OneDrive.Authentication;
using OneDrive.Utilities;
using PluginCommon.DataTypes;
using PluginCommon.UI;
using PluginCommon.Utils;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using System.Windows;
using ObsaDex.ExtensibilityFramework.Plugins;

namespace OneDrive.FileManagement
{
    internal sealed class OneDriveFileProvider : IImportManager
    {
        private readonly AuthenticationManager _authManager;
        /// <summary>
        /// When true, AddChildrenToFolder skips every item that is not a folder, so the tree shows
        /// folders only.
        /// </summary>
        private readonly bool _foldersOnly;

        public OneDriveFileProvider(AuthenticationManager authManager, bool foldersOnly, IPluginContext pluginContext)
        {
            _authManager = authManager;
            _foldersOnly = foldersOnly;
            _pluginContext = pluginContext;
        }

        public List<FileSystemFolderViewModel> GetFullDriveHierarchy()
        {
            // Blocks on the async load. The list always holds exactly one node: either the drive
            // root or the unselectable empty folder from the failure path.
            var driveTree = new List<FileSystemFolderViewModel> { GetOneDriveHierarchyAsync().Result };
            return driveTree;
        }

        private async Task<FileSystemFolderViewModel> GetOneDriveHierarchyAsync()
        {
            RequestHelper requestHelper = _authManager.GetAuthenticatedRequestHelper();

            string rootJson = await requestHelper.SendGetRequestAsync(Endpoints.RootDriveEndpoint);

            if (!string.IsNullOrEmpty(rootJson))
            {
                OneDriveFile rootFolder = OneDriveFile.CreateFileObjectFromJson(rootJson, out bool hasChildren);
                // The display name is replaced with the localized root name, whatever name the
                // service returns.
                rootFolder.Name = CommonManagedRes.PluginResources.OneDrive_RootFolderName;

                if (hasChildren)
                {
                    string rootChildrenJson = await requestHelper.SendGetRequestAsync(Endpoints.DriveChildrenByIdEndpoint(rootFolder.Id));
                    AddChildrenToFolder(rootFolder, rootChildrenJson);
                    if (rootFolder.Items == null) return rootFolder;

                    var children = rootFolder.Items.Cast<OneDriveFile>();
                    // Every first-level child starts its own background load, so one level below
                    // the root is being filled before the user expands anything.
                    children.ToList().ForEach(LoadChildItems);
                }

                return rootFolder;
            }
            else
            {
                // An empty response counts as failure. The last HTTP error, if one was recorded,
                // is shown in the message; with no recorded response, each field comes out blank.
                HttpResponseMessage errorResponse = requestHelper.LastHttpResponseMessageError;
                PluginMessageBoxWrapper.ShowModal(_pluginContext.GetParentWindowHwnd(), 
                    CommonManagedRes.PluginResources.OneDrive_ErrorRetrievingDriveHierarchyHeader,
                    CommonManagedRes.PluginResources.OneDrive_ErrorRetrievingDriveHierarchy,
                    $"StatusCode: {errorResponse?.StatusCode}\nReasonPhrase: {errorResponse?.ReasonPhrase}\nContent: {errorResponse?.Content.ReadAsStringAsync().Result}",
                    MessageBoxImageType.Warning, CommonManagedRes.PluginResources.ButtonTextOk);
                // Gives the caller a nameless, unselectable, empty folder so that it still
                // receives a node.
                return new FileSystemFolderViewModel(null, null, FileSystemFolderViewModel.FileType.Folder, "0")
                {
                    IsSelectable = false
                };
            }
        }

        /// <summary>
        /// Runs the first time a folder with children is selected or expanded. Unsubscribing from
        /// both events first means the next-level load happens only once for each folder.
        /// </summary>
        private void OnFolderSelectedOrExpanded(object sender, EventArgs args)
        {
            var folder = sender as OneDriveFile;
            if (folder == null) return;

            folder.FolderSelected -= OnFolderSelectedOrExpanded;
            folder.FolderExpanded -= OnFolderSelectedOrExpanded;
            // If this folder's own children are still being fetched, the work waits for
            // ChildrenLoaded. HandleFolderSelection then sees the real Items rather than the
            // loading row.
            if (folder.IsLoadingChildren)
            {
                folder.ChildrenLoaded += (object o, EventArgs a) => HandleFolderSelection(folder);
            }
            else
            {
                HandleFolderSelection(folder);
            }
        }

        private void HandleFolderSelection(OneDriveFile folder)
        {
            // Loads the next level down: each child folder of the chosen folder fetches its own
            // children.
            IEnumerable<FileSystemFolderViewModel> childrenToLoad = folder.Items.Where(x => x.IsFolderType);
            IEnumerable<OneDriveFile> oneDriveFilesToLoad = childrenToLoad.OfType<OneDriveFile>();
            List<OneDriveFile> asyncCalls = oneDriveFilesToLoad.ToList();
            asyncCalls.ForEach(LoadChildItems);
        }

        /// <summary>
        /// Callers do not await this method; IsLoadingChildren and ChildrenLoaded are how other
        /// code learns that it has finished. The placeholder row shows while the request runs. On
        /// success, AddChildrenToFolder clears it; on an empty response, the branch below clears it
        /// and leaves the folder empty.
        /// </summary>
        private async void LoadChildItems(OneDriveFile folder)
        {
            folder.IsLoadingChildren = true;
            Application.Current.Dispatcher.Invoke(() =>
            {
                folder.Items.Add(new OneDriveFile(CommonManagedRes.PluginResources.LoadingFolders, "")
                { IsLoadingPlaceholder = true, Type = FileSystemFolderViewModel.FileType.File });
            });

            string rootChildrenJson = await _authManager.GetAuthenticatedRequestHelper()
                .SendGetRequestAsync(Endpoints.DriveChildrenByIdEndpoint(folder.Id));

            if (!string.IsNullOrEmpty(rootChildrenJson))
            {
                AddChildrenToFolder(folder, rootChildrenJson);
            }
            Application.Current.Dispatcher.Invoke(() =>
            {
                if (string.IsNullOrEmpty(rootChildrenJson))
                {
                    folder.Items.Clear();
                }
                // The flag is reset and the event raised on the UI thread, after Items is final,
                // so any deferred handler reads the finished list.
                folder.IsLoadingChildren = false;
                folder.OnChildrenLoaded();
            });
        }

        private void AddChildrenToFolder(OneDriveFile parent, string childrenJson)
        {
            if (parent == null || string.IsNullOrWhiteSpace(childrenJson)) return;

            // Clearing first removes the loading row and any earlier children, so a repeated load
            // replaces the list instead of adding to it.
            Application.Current.Dispatcher.Invoke(() =>
            {
                parent.Items.Clear();
            });

            JObject childrenJObject = JObject.Parse(childrenJson);
            // Children come in the response's value array. A body without that array leaves the
            // parent empty after the clear above.
            JToken childrenToken = childrenJObject["value"];
            if (childrenToken == null) return;

            foreach (JToken item in childrenToken)
            {
                OneDriveFile child = OneDriveFile.CreateFileObjectFromJson(item.ToString(), out bool hasChildren);
                if (child == null) continue;

                if (_foldersOnly && child.Type != FileSystemFolderViewModel.FileType.Folder) continue;

                child.Parent = parent;
                Application.Current.Dispatcher.Invoke(() =>
                {
                    parent.Items.Add(child);
                });
                // Only folders whose childCount is above 0 get the lazy-load handlers; files and
                // empty folders never start a fetch when selected.
                if (hasChildren)
                {
                    child.FolderSelected += OnFolderSelectedOrExpanded;
                    child.FolderExpanded += OnFolderSelectedOrExpanded;
                }
            }
        }

        public async Task<OneDriveFile> GetFileInfoAsync(string fileId)
        {
            string fileJson = await _authManager.GetAuthenticatedRequestHelper().SendGetRequestAsync(Endpoints.DriveFileByIdEndpoint(fileId));
            return string.IsNullOrEmpty(fileJson) ? null : OneDriveFile.CreateFileObjectFromJson(fileJson, out bool _);
        }

        public async Task<bool> GetFolderExistsAsync(string folderId)
        {
            string fileJson = await _authManager.GetAuthenticatedRequestHelper().SendGetRequestAsync(Endpoints.DriveFileByIdEndpoint(folderId));
            // A missing item and an item that exists but is a file both give false.
            return !string.IsNullOrEmpty(fileJson) && OneDriveFile.CreateFileObjectFromJson(fileJson, out bool _).IsFolderType;
        }

        public async Task<OneDriveFile> GetFileByNameAsync(string folderId, string fileName)
        {
            string fileJson = await _authManager.GetAuthenticatedRequestHelper()
                .SendGetRequestAsync(Endpoints.DriveFileByNameEndpoint(folderId, fileName));

            // Gives null when the lookup returns no body; the upload name check reads null as "the
            // name is free".
            return string.IsNullOrEmpty(fileJson) ? null : OneDriveFile.CreateFileObjectFromJson(fileJson, out bool _);
        }

        /// <summary>
        /// Does nothing after the first run. Otherwise it reuses a root-level ObsaDex folder if one
        /// exists. If none exists, it creates one only for a user who has not logged in before. In
        /// every first-run case it records RootFolderId among the previous users, clears FirstRun
        /// and saves the preferences, even when neither request returned a folder.
        /// </summary>
        public async Task CreateAndSelectObsaDexFolderAsync()
        {
            Preferences prefs = PreferencesManager.Prefs;
            if (!prefs.FirstRun) return;

            RequestHelper requestHelper = _authManager.GetAuthenticatedRequestHelper();
            string json = await requestHelper.SendGetRequestAsync(Endpoints.DriveFolderByPath("ObsaDex"));
            if (!string.IsNullOrEmpty(json))
            {
                prefs.UploadFolderId = OneDriveFile.CreateFileObjectFromJson(json, out bool _).Id;
            }
            else if (!prefs.CurrentUserHasLoggedInBefore)
            {
                // The empty folder object in the body makes the new item a folder rather than a
                // file.
                using (var createFolderBody = new StringContent(@"{""name"": ""ObsaDex"", ""folder"": {}}",
                    Encoding.UTF8, "application/json"))
                {
                    json = await requestHelper.SendPostRequestAsync(Endpoints.CreateRootFolder, createFolderBody);
                    if (!string.IsNullOrEmpty(json))
                    {
                        prefs.UploadFolderId = OneDriveFile.CreateFileObjectFromJson(json, out bool _).Id;
                    }
                }
            }

            prefs.PreviousUsers.Add(prefs.RootFolderId);
            prefs.FirstRun = false;
            PreferencesManager.Write();
        }

        private readonly IPluginContext _pluginContext;
    }
}
