/*
 * Stand-in for the Dropbox SDK's file routes and types, done on the local folder: listing with
 * pages and a cursor, metadata, folders, delete, uploads in one piece or in sessions.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace Dropbox.Api.Files
{
    public sealed class FilesUserRoutes
    {
        private const int PageSize = 100;
        private readonly LocalStore _store;

        internal FilesUserRoutes(LocalStore store)
        {
            _store = store;
        }

        public Task<ListFolderResult> ListFolderAsync(ListFolderArg arg)
        {
            return Route.Run(() => Page(arg.Path, 0));
        }

        public Task<ListFolderResult> ListFolderContinueAsync(ListFolderContinueArg arg)
        {
            return Route.Run(() =>
            {
                var split = arg.Cursor.LastIndexOf('|');
                return Page(arg.Cursor.Substring(0, split), int.Parse(arg.Cursor.Substring(split + 1)));
            });
        }

        public Task<Metadata> GetMetadataAsync(string path)
        {
            // An empty path or "/" resolves to the local root here, which comes back as a folder
            // with display path "/", while the service gives no metadata for the root folder.
            return Route.Run(() => _store.ToMetadata(Existing(path)));
        }

        public Task<CreateFolderResult> CreateFolderV2Async(string path)
        {
            return Route.Run(() =>
            {
                var local = _store.PathForNew(path);
                // An existing file at the path also gives "path/conflict/folder" here; the service
                // reports that case as "path/conflict/file".
                if (File.Exists(local) || Directory.Exists(local))
                {
                    throw new ApiException<string>("path/conflict/folder");
                }
                Directory.CreateDirectory(local);
                return new CreateFolderResult((FolderMetadata)_store.ToMetadata(local));
            });
        }

        public Task<DeleteResult> DeleteV2Async(DeleteArg arg)
        {
            return Route.Run(() =>
            {
                var local = Existing(arg.Path);
                var metadata = _store.ToMetadata(local);
                if (Directory.Exists(local))
                {
                    Directory.Delete(local, true);
                }
                else
                {
                    File.Delete(local);
                }
                return new DeleteResult(metadata);
            });
        }

        public Task<FileMetadata> UploadAsync(UploadArg arg, Stream body)
        {
            // arg.Mode is not read, so every upload replaces the file, and the body has no size
            // limit, whereas the service caps a single upload request at 150 MB.
            return Route.Run(() => Commit(arg.Path, body));
        }

        /// <summary>
        /// close, sessionType and contentHash are not read here or in the append, so a closed
        /// session still takes chunks and no hash is checked.
        /// </summary>
        public Task<UploadSessionStartResult> UploadSessionStartAsync(bool close, UploadSessionType sessionType, string contentHash, Stream body)
        {
            return Route.Run(() =>
            {
                var sessionId = Guid.NewGuid().ToString("N");
                using (var session = File.Create(_store.SessionFile(sessionId)))
                {
                    body.CopyTo(session);
                }
                return new UploadSessionStartResult(sessionId);
            });
        }

        public Task<object> UploadSessionAppendV2Async(UploadSessionCursor cursor, bool close, string contentHash, Stream body)
        {
            return Route.Run<object>(() =>
            {
                Append(cursor, body);
                return null;
            });
        }

        public Task<FileMetadata> UploadSessionFinishAsync(UploadSessionFinishArg arg, Stream body)
        {
            return Route.Run(() =>
            {
                var sessionFile = Append(arg.Cursor, body);
                using (var session = File.OpenRead(sessionFile))
                {
                    var metadata = Commit(arg.Commit.Path, session);
                    session.Close();
                    File.Delete(sessionFile);
                    return metadata;
                }
            });
        }

        private ListFolderResult Page(string path, int start)
        {
            // Both "" and "/" list the root in this stub; the service accepts only the empty
            // string for the root.
            var folder = string.IsNullOrEmpty(path) || path == "/" ? _store.Root : Existing(path);
            if (!Directory.Exists(folder))
            {
                throw new ApiException<string>("path/not_folder");
            }
            var entries = Directory.EnumerateFileSystemEntries(folder).OrderBy(entry => entry, StringComparer.OrdinalIgnoreCase).ToList();
            var page = entries.Skip(start).Take(PageSize).Select(_store.ToMetadata).ToList();
            var next = start + page.Count;
            // The cursor is the path and the next offset, e.g. "/Photos|100" after a first page of
            // 100 out of 250 entries, and each continue enumerates the folder again, so items
            // added or removed between calls shift the pages; the service's cursor is opaque and
            // also reports later changes.
            return new ListFolderResult(page, path + "|" + next, next < entries.Count);
        }

        private string Existing(string path)
        {
            return _store.Find(path) ?? throw new ApiException<string>("path/not_found");
        }

        /// <summary>
        /// Appends a chunk at the cursor's offset, which must be the bytes the session holds so far.
        /// </summary>
        private string Append(UploadSessionCursor cursor, Stream body)
        {
            var sessionFile = _store.SessionFile(cursor.SessionId);
            if (!File.Exists(sessionFile))
            {
                throw new ApiException<string>("not_found");
            }
            using (var session = new FileStream(sessionFile, FileMode.Append))
            {
                if ((ulong)session.Length != cursor.Offset)
                {
                    throw new ApiException<string>("incorrect_offset/" + session.Length);
                }
                body.CopyTo(session);
            }
            return sessionFile;
        }

        private FileMetadata Commit(string path, Stream body)
        {
            var local = _store.PathForNew(path);
            if (Directory.Exists(local))
            {
                throw new ApiException<string>("path/conflict/folder");
            }
            using (var file = File.Create(local))
            {
                body.CopyTo(file);
            }
            return (FileMetadata)_store.ToMetadata(local);
        }
    }

    public abstract class Metadata
    {
        protected Metadata(string name, string pathDisplay)
        {
            Name = name;
            PathDisplay = pathDisplay;
        }

        public string Name { get; }
        public string PathDisplay { get; }
        public string PathLower => PathDisplay.ToLowerInvariant();
        public bool IsFolder => this is FolderMetadata;
        public bool IsFile => this is FileMetadata;
        /// <summary>
        /// Always false here because deleted entries are never listed; the service can return
        /// DeletedMetadata in continued listings.
        /// </summary>
        public bool IsDeleted => false;
    }

    public sealed class FileMetadata : Metadata
    {
        public FileMetadata(string name, string pathDisplay, ulong size) : base(name, pathDisplay)
        {
            Size = size;
        }

        public ulong Size { get; }
    }

    public sealed class FolderMetadata : Metadata
    {
        public FolderMetadata(string name, string pathDisplay) : base(name, pathDisplay)
        {
        }
    }

    public sealed class ListFolderArg
    {
        public ListFolderArg(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public sealed class ListFolderContinueArg
    {
        public ListFolderContinueArg(string cursor)
        {
            Cursor = cursor;
        }

        public string Cursor { get; }
    }

    public sealed class ListFolderResult
    {
        public ListFolderResult(IList<Metadata> entries, string cursor, bool hasMore)
        {
            Entries = entries;
            Cursor = cursor;
            HasMore = hasMore;
        }

        public IList<Metadata> Entries { get; }
        public string Cursor { get; }
        public bool HasMore { get; }
    }

    public sealed class CreateFolderResult
    {
        public CreateFolderResult(FolderMetadata metadata)
        {
            Metadata = metadata;
        }

        public FolderMetadata Metadata { get; }
    }

    public sealed class DeleteArg
    {
        public DeleteArg(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public sealed class DeleteResult
    {
        public DeleteResult(Metadata metadata)
        {
            Metadata = metadata;
        }

        public Metadata Metadata { get; }
    }

    /// <summary>
    /// Only Overwrite is used: a file at the path is replaced.
    /// </summary>
    public class WriteMode
    {
        public sealed class Overwrite : WriteMode
        {
            public static readonly Overwrite Instance = new Overwrite();
        }
    }

    public sealed class UploadArg
    {
        public UploadArg(string path, WriteMode mode)
        {
            Path = path;
            Mode = mode;
        }

        public string Path { get; }
        public WriteMode Mode { get; }
    }

    public sealed class UploadSessionType
    {
    }

    public sealed class UploadSessionStartResult
    {
        public UploadSessionStartResult(string sessionId)
        {
            SessionId = sessionId;
        }

        public string SessionId { get; }
    }

    public sealed class UploadSessionCursor
    {
        public UploadSessionCursor(string sessionId, ulong offset)
        {
            SessionId = sessionId;
            Offset = offset;
        }

        public string SessionId { get; }
        public ulong Offset { get; }
    }

    public sealed class CommitInfo
    {
        public CommitInfo(string path, WriteMode mode)
        {
            Path = path;
            Mode = mode;
        }

        public string Path { get; }
        public WriteMode Mode { get; }
    }

    public sealed class UploadSessionFinishArg
    {
        public UploadSessionFinishArg(UploadSessionCursor cursor, CommitInfo commit)
        {
            Cursor = cursor;
            Commit = commit;
        }

        public UploadSessionCursor Cursor { get; }
        public CommitInfo Commit { get; }
    }
}
