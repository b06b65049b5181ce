/*
 * Stand-in for the Dropbox service's storage: maps Dropbox paths ("/Folder/name.png", matched
 * without regard to case) onto a local folder, and keeps upload sessions and shared links in a
 * ".standin" folder beside it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Dropbox.Api.Files;

namespace Dropbox.Api
{
    internal sealed class LocalStore
    {
        public LocalStore(string root)
        {
            Root = Path.GetFullPath(root);
            Directory.CreateDirectory(Root);
            StateDirectory = Root.TrimEnd(Path.DirectorySeparatorChar) + ".standin";
            Directory.CreateDirectory(Path.Combine(StateDirectory, "sessions"));
        }

        public string Root { get; }

        public string StateDirectory { get; }

        public string LinksFile => Path.Combine(StateDirectory, "links.txt");

        public string SessionFile(string sessionId) => Path.Combine(StateDirectory, "sessions", sessionId);

        /// <summary>
        /// The local path of an existing file or folder, or null.
        /// </summary>
        public string Find(string dropboxPath)
        {
            var local = Root;
            foreach (var part in Split(dropboxPath))
            {
                local = Directory.Exists(local)
                    ? Directory.EnumerateFileSystemEntries(local).FirstOrDefault(entry => string.Equals(Path.GetFileName(entry), part, StringComparison.OrdinalIgnoreCase))
                    : null;
                if (local == null)
                {
                    return null;
                }
            }
            return local;
        }

        /// <summary>
        /// The local path for a new item: its parent must exist as a folder.
        /// </summary>
        public string PathForNew(string dropboxPath)
        {
            var parts = Split(dropboxPath);
            if (parts.Length == 0)
            {
                throw new ApiException<string>("path/malformed_path");
            }
            var parent = Find("/" + string.Join("/", parts.Take(parts.Length - 1)));
            if (parent == null || !Directory.Exists(parent))
            {
                throw new ApiException<string>("path/not_found");
            }
            return Find(dropboxPath) ?? Path.Combine(parent, parts.Last());
        }

        public Metadata ToMetadata(string local)
        {
            var display = "/" + local.Substring(Root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
            if (Directory.Exists(local))
            {
                return new FolderMetadata(Path.GetFileName(local), display);
            }
            return new FileMetadata(Path.GetFileName(local), display, (ulong)new FileInfo(local).Length);
        }

        private static string[] Split(string dropboxPath)
        {
            return (dropboxPath ?? "").Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
        }
    }
}
