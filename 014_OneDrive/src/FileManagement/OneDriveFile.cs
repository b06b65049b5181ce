/*
 * Turns one drive item's JSON into a node for the file-system tree. An item with a folder facet
 * becomes a folder, and the out flag tells the caller whether that folder has any children. The
 * file provider sets IsLoadingChildren while it fetches a folder's children. It then raises
 * ChildrenLoaded, so code waiting on that fetch can carry on.
 */
using FileSystemUI.ViewModels;
using Newtonsoft.Json.Linq;
using System;
using System.IO;

namespace OneDrive.FileManagement
{
    internal sealed class OneDriveFile : FileSystemFolderViewModel
    {
        public static OneDriveFile CreateFileObjectFromJson(string json, out bool hasChildren)
        {
            JObject parsedJson = JObject.Parse(json);
            string lastModified = parsedJson["lastModifiedDateTime"]?.Value<string>();
            JToken folder = parsedJson["folder"];
            bool isFolder = folder != null;
            // A folder with no childCount, or with a count of 0, gives false; for example,
            // childCount 3 gives true.
            hasChildren = isFolder && (folder["childCount"]?.Value<int>() ?? 0) > 0;
            string name = parsedJson["name"]?.Value<string>();
            string id = parsedJson["id"]?.Value<string>();
            string webURL = parsedJson["webUrl"]?.Value<string>();
            string fileSize = parsedJson["size"]?.Value<string>();

            return new OneDriveFile(name, id, isFolder ? FileType.Folder : FileType.File,
                fileSize, lastModified, webURL);
        }

        private OneDriveFile(string name, string id, FileType type, string fileSize,
            string lastModifiedDate, string url) : base(name, id, type, fileSize,
            lastModifiedDate, url)
        {
            if (type == FileType.File)
            {
                // Only files get an Extension; for example, a name such as report.docx gives
                // ".docx".
                Extension = Path.GetExtension(name);
            }
        }

        public OneDriveFile(string name, string path) : base(name, path, FileType.Folder)
        {
        }

        public bool IsLoadingChildren { get; set; }

        public event EventHandler ChildrenLoaded;

        public void OnChildrenLoaded()
        {
            ChildrenLoaded?.Invoke(this, new EventArgs());
        }
    }
}
