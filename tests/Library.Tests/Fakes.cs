/*
 * Supplies the store, directory, file-accessor and file-operation implementations that the library
 * tests pass to the queries, the mover, the cloud detector and the change notifier. FakeStore acts
 * as both ILibraryStore and IDatabase, so each query it creates runs its SQL through
 * SearchIndexCommand on that same object. Instead of raising events, it counts store-change
 * notifications in a public field. FakeFileAccessor answers reads from an in-memory dictionary,
 * while FakeDirectory and the file-operation wrapper act on the real file system, so tests that
 * use them need real folders. Many of the copy, delete, write and attribute members return false
 * and do nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Library;
using Library.Moving;
using Microsoft.Search.Interop;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace Library.Tests
{
    /// <summary>
    /// The store as the queries, the mover and the notifier see it, over the index stand-in.
    /// </summary>
    internal sealed class FakeStore : ILibraryStore, IDatabase
    {
        public event EventHandler<LibraryStoreChangedEventArgs> LibraryStoreChanged;
        public event EventHandler LibraryStoreStatusChanged;
        public LibraryStoreStatus Status { get; set; } = LibraryStoreStatus.EnabledFullFunctionality;
        public LibraryStoreStatusDetail StatusDetail { get; set; }
        public bool EnableStatusWatching { get; set; }
        public bool EnableReindexingOnFolderChange { get; set; }
        public bool IsMoving { get; set; }
        /// <summary>
        /// IsInitialized turns true once LibraryDirectory holds anything other than its default
        /// value, or while IsMoving is set even if no directory is given yet.
        /// </summary>
        public bool IsInitialized => LibraryDirectory != "" || IsMoving;
        public string LibraryDirectory { get; set; } = "";
        public List<string> Directories { get; } = new List<string>();
        /// <summary>
        /// Computed on each read, so it follows LibraryDirectory whenever that changes; for a
        /// library at C:\lib it is C:\lib\.metadata.
        /// </summary>
        public string LibraryMetadataDirectory => Path.Combine(LibraryDirectory, ".metadata");
        /// <summary>
        /// Returns itself, so Query below is the database that the WindowsSearch queries reach
        /// through the store.
        /// </summary>
        public IDatabase Database => this;
        /// <summary>
        /// Incremented by NotifyStoreChanged; tests poll this counter to see whether the notifier
        /// reached the store.
        /// </summary>
        public int Notifications;
        /// <summary>
        /// Each call wraps the SQL in a new SearchIndexCommand, which tests then execute with
        /// ExecuteReaderAsync.
        /// </summary>
        public DbCommand Query(string sql) => new SearchIndexCommand(sql);
        /// <summary>
        /// Only the status is kept; the detail argument is dropped, so StatusDetail keeps whatever
        /// a test assigned.
        /// </summary>
        public void ChangeStatus(LibraryStoreStatus newStatus, LibraryStoreStatusDetail newStatusDetail) => Status = newStatus;
        public void NotifyStoreChanged() => Notifications++;
        /// <summary>
        /// Each query is built over this store, so it sees the Status and LibraryDirectory a test
        /// has set before creating it.
        /// </summary>
        public ILibraryQuery CreateLibraryQuery() => new WindowsSearch.LibraryQuery(this);
        public IMediaTypeQuery CreateMediaTypeQuery() => new WindowsSearch.MediaTypeQuery(this);
        public ITagsQuery CreateTagsQuery() => new WindowsSearch.TagsQuery(this);
        public ITagIconCache CreateTagIconCache() => null;
    }

    /// <summary>
    /// Serves the mover on the real disk for creating, checking, enumerating and removing empty
    /// folders. Moving, copying, deleting and attribute edits report failure and leave the disk
    /// unchanged, and every folder counts as writable.
    /// </summary>
    internal sealed class FakeDirectory : IDirectory
    {
        public bool Move(string source, string destination) => false;
        public bool Copy(string source, string destination) => false;
        /// <summary>
        /// Directory.CreateDirectory returns the existing folder when one is already there, so this
        /// reports true whether or not a folder was created.
        /// </summary>
        public bool CreateDirectoryIfItDoesntExist(string directoryPath) => Directory.CreateDirectory(directoryPath).Exists;
        public bool DeleteIfExists(string directoryPath) => false;
        public void DeleteIfEmpty(string directoryPath)
        {
            // Deletes only a folder with no files or subfolders, so one that still holds entries
            // is left alone; a missing folder makes the enumeration throw
            // DirectoryNotFoundException.
            if (!Directory.EnumerateFileSystemEntries(directoryPath).Any()) Directory.Delete(directoryPath);
        }
        public bool Exists(string directoryPath) => Directory.Exists(directoryPath);
        public string GetDirectoryRoot(string directoryPath) => Path.GetPathRoot(directoryPath);
        public bool CanWriteToDirectory(string directoryPath) => true;
        public IEnumerable<string> Enumerate(string path, string pattern) => Directory.EnumerateFiles(path, pattern);
        public bool EditAttributesOfFolder(string path, uint attributesToAdd, uint attributesToRemove) => false;
        public IEnumerable<string> GetDirectories(string path) => Directory.GetDirectories(path);
        public IEnumerable<string> GetFiles(string path, string searchPattern, SearchOption searchOption) => Directory.GetFiles(path, searchPattern, searchOption);
        public IEnumerable<IFileInfo> GetFileInfo(string directoryPath) => null;
    }

    /// <summary>
    /// Files maps full paths to contents; tests fill it, and the code under test finds those
    /// entries through Exists and ReadAllText.
    /// </summary>
    internal sealed class FakeFileAccessor : IFileAccessor
    {
        public Dictionary<string, string> Files = new Dictionary<string, string>();
        public bool Exists(string path) => Files.ContainsKey(path);
        public bool Copy(string source, string destination) => false;
        public bool DeleteIfExists(string path) => false;
        public string GetParentDirectory(string path) => Path.GetDirectoryName(path);
        /// <summary>
        /// Indexes the dictionary directly, so reading a path that was never added throws
        /// KeyNotFoundException rather than returning empty text.
        /// </summary>
        public string ReadAllText(string path) => Files[path];
        public bool WriteAllText(string path, string contents) => false;
        public bool WriteAllBytes(string path, byte[] bytes) => false;
        public bool EditAttributesOfFile(string path, uint attributesToAdd, uint attributesToRemove) => false;
    }

    /// <summary>
    /// Moves with File.Move / Directory.Move and reports each finished item to the sink, as the
    /// shell's file operation does; a path named "locked" fails the operation.
    /// </summary>
    internal sealed class FakeFileOperationFactory : IFileOperationWrapperFactory
    {
        /// <summary>
        /// Each call gets its own wrapper bound to the given sink; the window handle is not used.
        /// </summary>
        public IFileOperationWrapper CreateWrapper(IFileOperationProgressSink progressSink, IntPtr parentHwnd) => new Wrapper(progressSink);

        private sealed class Wrapper : IFileOperationWrapper
        {
            private readonly IFileOperationProgressSink _sink;
            /// <summary>
            /// Moves are queued here until PerformOperations runs. Each source list is copied with
            /// ToList when it is queued, so a lazy sequence is read once at that point.
            /// </summary>
            private readonly List<(IEnumerable<string> sources, string destination)> _moves = new List<(IEnumerable<string>, string)>();
            public Wrapper(IFileOperationProgressSink sink) => _sink = sink;
            public void SetOperationFlags(FileOperationFlags operationFlags) { }
            public bool MoveItems(IEnumerable<string> sourcePaths, string destinationPath)
            {
                _moves.Add((sourcePaths.ToList(), destinationPath));
                return true;
            }
            public bool PerformOperations()
            {
                // Both sink calls use ?., so a wrapper built without a sink still moves the files.
                _sink?.StartOperations();
                foreach (var (sources, destination) in _moves)
                {
                    // OrderBy on a bool sorts false first, and the sort is stable, so within a
                    // batch every item not named locked moves before any locked one. For a.png,
                    // locked.png and b.mp4, the order is a.png, b.mp4, locked.png. The failure
                    // therefore comes only after the other items have already reached the
                    // destination.
                    foreach (string source in sources.OrderBy(path => Path.GetFileNameWithoutExtension(path) == "locked"))
                    {
                        // Returning false here abandons all remaining moves, including later
                        // batches, and sends no sink call for this item; items already moved stay
                        // at the destination.
                        if (Path.GetFileNameWithoutExtension(source) == "locked") return false;
                        string target = Path.Combine(destination, Path.GetFileName(source));
                        // Folders such as .metadata go through Directory.Move and files through
                        // File.Move; the target keeps the source's name inside the destination
                        // folder.
                        if (Directory.Exists(source)) Directory.Move(source, target); else File.Move(source, target);
                        // Reports each finished item with zero for the flags and result, passing a
                        // shell item that carries the new path.
                        _sink?.PostMoveItem(0, null, null, Path.GetFileName(source), 0, new ShellItem(target));
                    }
                }
                return true;
            }
            public void Dispose() { }
        }

        /// <summary>
        /// Its only meaningful answer is GetDisplayName with the stored path; every other member
        /// returns null, zero or IntPtr.Zero.
        /// </summary>
        private sealed class ShellItem : IShellItem
        {
            private readonly string _path;
            public ShellItem(string path) => _path = path;
            public void BindToHandler(IntPtr bindContext, ref Guid handler, ref Guid riid, out IntPtr result) => result = IntPtr.Zero;
            public void GetParent(out IShellItem parent) => parent = null;
            /// <summary>
            /// Ignores the requested name form and always returns the full path, copied into COM
            /// task memory that the receiver must free with Marshal.FreeCoTaskMem.
            /// </summary>
            public void GetDisplayName(SIGDN sigdnName, out IntPtr name) => name = Marshal.StringToCoTaskMemAuto(_path);
            public void GetAttributes(uint mask, out uint attributes) => attributes = 0;
            public void Compare(IShellItem item, uint hint, out int order) => order = 0;
        }
    }
}
