using System;

namespace Library
{
    /// <summary>
    /// The library folder and its search index, as the queries, the watcher, the mover and the
    /// view models see them.
    /// </summary>
    public interface ILibraryStore
    {
        event EventHandler<LibraryStoreChangedEventArgs> LibraryStoreChanged;
        event EventHandler LibraryStoreStatusChanged;

        LibraryStoreStatus Status { get; }
        LibraryStoreStatusDetail StatusDetail { get; }
        bool EnableStatusWatching { get; set; }
        bool EnableReindexingOnFolderChange { get; set; }
        bool IsMoving { get; set; }
        bool IsInitialized { get; }
        string LibraryDirectory { get; set; }
        string LibraryMetadataDirectory { get; }
        IDatabase Database { get; }

        void ChangeStatus(LibraryStoreStatus newStatus, LibraryStoreStatusDetail newStatusDetail);
        void NotifyStoreChanged();
        ILibraryQuery CreateLibraryQuery();
        IMediaTypeQuery CreateMediaTypeQuery();
        ITagsQuery CreateTagsQuery();
        ITagIconCache CreateTagIconCache();
    }

    /// <summary>
    /// What the native host calls on the store: load and save the library folder setting, tell
    /// whether the folder is gone, and run the search troubleshooter.
    /// </summary>
    public interface ILibraryStoreInterop
    {
        string LibraryDirectory { get; set; }
        string LibraryTempRestoreDirectory { get; set; }
        bool IsMissing { get; }
        void LoadSettings();
        void SaveSettings();
        void RunTroubleshooter();
    }

    public interface ILibraryStoreChangeNotifier
    {
        void StoreDirectoryChanged();
    }

    public interface ILibraryStoreStatusWatcher
    {
        void Start();
        void Refresh();
    }

    public interface ILibraryStoreCrawlScopeManager
    {
        bool IsFolderInIndex(string folder);
        bool AddFoldersToIndex(params string[] folders);
        bool RemoveFoldersFromIndex(params string[] folders);
    }

    public enum LibraryStoreStatus
    {
        EnabledFullFunctionality,
        Indeterminate,
        IndexingUnavailable,
        DisabledFallback,
        NotEnabled
    }

    public enum LibraryStoreStatusDetail
    {
        EnabledFullFeatures,
        EnabledNetwork,
        DisabledFolderNotIndexed,
        DisabledService,
        IndeterminatePausedBattery,
        IndeterminatePausedOther,
        IndeterminateFullReindexing,
        IndeterminateOther
    }
}
