/*
 * Holds the library folder and the store's status for a library searched through the Windows
 * Search index, and creates query and tag-icon objects that all read back through this store. The
 * constructor assigns the injected services and builds the search database. It then calls the
 * virtual factories for the fallback notifier, status watcher and crawl-scope manager, and starts
 * the watcher last. Assigning a new LibraryDirectory writes it into app settings, adds the folder
 * to the search index and raises change notifications on the UI dispatcher. It touches the
 * folder's files to force re-indexing only when the folder differs from the one last indexed.
 * ChangeStatus notifies listeners only when the status or its detail actually changes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows;
using SnagitCommonDotNet.Registry;
using SnagitCommonDotNet.Settings;
using Library.LibraryLocation;

namespace Library.WindowsSearch
{
    /// <summary>
    /// Both interfaces share one state: the directory, the status pair and Database. Each query
    /// object created here keeps a reference to the store and reads that state at call time.
    /// </summary>
    public class LibraryStore : ILibraryStore, ILibraryStoreInterop, IDisposable
    {
        private readonly IRegistryConfig _registryConfig;
        private readonly SnagitCommonDotNet.Utilities.Wrappers.IDirectory _directory;
        private readonly SnagitCommonDotNet.Utilities.Wrappers.IFileAccessor _fileAccessor;
        private readonly ILibraryStoreChangeNotifier _libraryStoreChangeNotifier;
        private readonly ILibraryLocation           _libraryLocation;
        private readonly ILibraryStoreStatusWatcher _statusWatcher;
        private readonly ILibraryStoreCrawlScopeManager _crawlScopeManager;
        private readonly IAppSettingsProvider           _appSettingsProvider;
        /// <summary>
        /// Comes from the virtual CreateFallbackChangeNotifier, so every call goes through the
        /// null-conditional operator. It is the only notifier that Dispose releases; the injected
        /// notifier is left alone.
        /// </summary>
        private readonly ILibraryStoreChangeNotifier _fallbackLibraryStoreChangeNotifier;

        public event EventHandler<LibraryStoreChangedEventArgs> LibraryStoreChanged;
        public event EventHandler LibraryStoreStatusChanged;

        /// <summary>
        /// Queries run only for EnabledFullFunctionality or Indeterminate, so this default lets
        /// them run before the watcher reports a status.
        /// </summary>
        public virtual LibraryStoreStatus Status { get; set; } = LibraryStoreStatus.EnabledFullFunctionality;

        public virtual LibraryStoreStatusDetail StatusDetail { get; set; } = LibraryStoreStatusDetail.EnabledFullFeatures;

        /// <summary>
        /// The LibraryDirectory setter clears this while it switches folders, then restores the
        /// earlier value inside the dispatcher callback after both notifiers have run.
        /// </summary>
        public bool EnableStatusWatching { get; set; } = true;


        /// <summary>
        /// When false, EnsureLibraryIndexed still extends the crawl scope and records the folder in
        /// the registry, but skips touching the files.
        /// </summary>
        public bool EnableReindexingOnFolderChange { get; set; } = true;

        public LibraryStore(IRegistryConfig registryConfig, SnagitCommonDotNet.Utilities.Wrappers.IDirectory directory, SnagitCommonDotNet.Utilities.Wrappers.IFileAccessor fileAccessor, 
                            ILibraryStoreChangeNotifier libraryStoreChangeNotifier, ILibraryLocation libraryLocation, IAppSettingsProvider appSettingsProvider)
        {
            _registryConfig = registryConfig;
            _directory = directory;
            _fileAccessor = fileAccessor;
            Database = new WindowsSearchDatabase();
            _libraryStoreChangeNotifier = libraryStoreChangeNotifier;
            _libraryLocation            = libraryLocation;
            _appSettingsProvider        = appSettingsProvider;
            // The virtual factories run only after the injected fields are assigned, so overrides
            // find them set. The watcher is started only after the crawl-scope manager exists.
            _fallbackLibraryStoreChangeNotifier = CreateFallbackChangeNotifier();
            _statusWatcher = CreateLibraryStoreStatusWatcher();
            _crawlScopeManager = CreateLibraryStoreCrawlScopeManager();
            _statusWatcher.Start();
        }


        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases only the objects the store built itself, and only if they implement
        /// IDisposable.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                (_fallbackLibraryStoreChangeNotifier          as IDisposable)?.Dispose();
                (_statusWatcher as IDisposable)?.Dispose();
            }
        }

        /// <summary>
        /// Invokes the <see cref="LibraryStoreChanged">LibraryStoreChanged</see> event on the UI thread.
        /// </summary>
        /// <param name="eventArgs">An object that describes the change.</param>
        private void InvokeChangeEvent(LibraryStoreChangedEventArgs eventArgs)
        {
            // Dispatcher.Invoke blocks until the handlers return. With no current Application, the
            // event is not raised at all.
            Application.Current?.Dispatcher.Invoke(() => LibraryStoreChanged?.Invoke(this, eventArgs));
        }

        public void ChangeStatus(LibraryStoreStatus newStatus, LibraryStoreStatusDetail newStatusDetail)
        {
            // Compared before assigning. Example: going from
            // EnabledFullFunctionality/EnabledFullFeatures to
            // EnabledFullFunctionality/EnabledNetwork notifies; assigning the same pair again does
            // nothing.
            bool notifyListeners = Status != newStatus || (StatusDetail != newStatusDetail);
            Status = newStatus;
            StatusDetail = newStatusDetail;
            if (notifyListeners)
            {
                // A status change also fires StoreDirectoryChanged on both notifiers, before
                // LibraryStoreStatusChanged, all on the UI thread.
                Application.Current?.Dispatcher.Invoke(() =>
                {
                    _libraryStoreChangeNotifier.StoreDirectoryChanged();
                    _fallbackLibraryStoreChangeNotifier?.StoreDirectoryChanged();
                    LibraryStoreStatusChanged?.Invoke(this, EventArgs.Empty);
                });
            }
        }

        public ITagIconCache CreateTagIconCache()
        {
            return new TagIconCache(this);
        }

        public ILibraryQuery CreateLibraryQuery()
        {
            return new LibraryQuery(this);
        }

        public IMediaTypeQuery CreateMediaTypeQuery()
        {
            return new MediaTypeQuery(this);
        }

        public ITagsQuery CreateTagsQuery()
        {
            return new TagsQuery(this);
        }

        /// <summary>
        /// Virtual and called from the constructor, so an override runs before any derived
        /// constructor body.
        /// </summary>
        public virtual ILibraryStoreChangeNotifier CreateFallbackChangeNotifier()
        {
            return new LibraryStoreFallbackChangeNotifier(this);
        }

        /// <summary>
        /// Takes the first non-empty source in this order: app settings, the per-user registry
        /// value, then the deployed location. Going through the LibraryDirectory setter means
        /// indexing and notifications happen only if the result differs from the current value.
        /// </summary>
        public void LoadSettings()
        {
            string value;
            value = _appSettingsProvider.Settings.LibraryDirectory;
            if (string.IsNullOrEmpty(value))
            {
                value = _registryConfig.GetValue(StringItem.LibraryStoreDirectoryCurrentUser);
                if (string.IsNullOrEmpty(value))
                {
                    value = _libraryLocation.GetDeployedLibraryLocation();
                }
            }
            LibraryDirectory = value;
        }

        public void SaveSettings()
        {
            // Persists the app settings, which hold the directory the setter wrote; nothing goes
            // to the registry here.
            _appSettingsProvider.Save();
        }

        public void NotifyStoreChanged()
        {
            // Tells listeners that the contents changed while the folder stayed the same.
            InvokeChangeEvent(new LibraryStoreChangedEventArgs { DirectoryChanged = false });
        }

        private void EnsureLibraryIndexed()
        {
            // Network libraries are never added to the local index, and nothing is recorded for
            // them.
            if (StatusDetail == LibraryStoreStatusDetail.EnabledNetwork || SnagitCommonDotNet.Utilities.Directory.PathIsNetworkPath(_libraryDirectory))
            {
                return;
            }

            // AddFoldersToIndex skips folders already in scope, so calling this on every change
            // adds no duplicate rules.
            _crawlScopeManager.AddFoldersToIndex(LibraryDirectory);

            string fallbackLibraryDirectory = _registryConfig.GetValue(StringItem.LastLibraryFolderIndexed);
            // The comparison ignores case. Example: if C:\Lib was recorded and the new value is
            // c:\lib, no files are touched and the registry is not rewritten. An empty directory
            // also stops here.
            if (string.IsNullOrEmpty(_libraryDirectory) || _libraryDirectory.Equals(fallbackLibraryDirectory, StringComparison.InvariantCultureIgnoreCase))
            {
                return;
            }

            // Force re-indexing
            if (EnableReindexingOnFolderChange)
            {
                // Only files directly in the folder are scanned, and only those
                // LibraryUtils.IsLibraryFile accepts.
                var files = _directory.GetFiles(_libraryDirectory, "*", SearchOption.TopDirectoryOnly).Where(LibraryUtils.IsLibraryFile);

                foreach (var file in files)
                {
                    // The NotContentIndexed flag swaps between the two attribute arguments across
                    // these two calls, so each file's attribute is changed and then changed back.
                    _fileAccessor.EditAttributesOfFile(file, (uint)FileAttributes.NotContentIndexed, 0u);
                    _fileAccessor.EditAttributesOfFile(file, 0u, (uint)FileAttributes.NotContentIndexed);
                }
            }

            // Remember the last-added directory
            _registryConfig.SetValue(StringItem.LastLibraryFolderIndexed, _libraryDirectory);

        }

        public virtual ILibraryStoreStatusWatcher CreateLibraryStoreStatusWatcher()
        {
            return new WindowsSearchStatusWatcher(this, null);
        }

        public virtual ILibraryStoreCrawlScopeManager CreateLibraryStoreCrawlScopeManager()
        {
            return new WindowsSearchCrawlScopeManager();
        }

        public void RunTroubleshooter()
        {
            WindowsSearchService.RunTroubleshooter();
        }

        /// <summary>
        /// Created once in the constructor; WindowsSearchDatabase opens its connection only when
        /// the first query is built.
        /// </summary>
        public IDatabase Database
        {
            get;
        }

        /// <summary>
        /// The comparison is ordinal, so C:\Lib to c:\lib counts as a change. The steps run in this
        /// order: watching is paused, the value is stored and written to app settings (not saved),
        /// indexing is ensured, and DirectoryChanged listeners run synchronously. Then the
        /// notifiers run, watching is restored, the watcher is refreshed, and the location is
        /// tracked.
        /// </summary>
        public string LibraryDirectory
        {
            get => _libraryDirectory;
            set
            {
                if (_libraryDirectory != value)
                {
                    // Keeps the caller's setting, so a store with watching off does not find it
                    // switched on afterwards.
                    bool enableStatusWhenFinished = this.EnableStatusWatching;
                    this.EnableStatusWatching = false;

                    _libraryDirectory = value;

                    _appSettingsProvider.Settings.LibraryDirectory = value;

                    EnsureLibraryIndexed();

                    InvokeChangeEvent(new LibraryStoreChangedEventArgs { DirectoryChanged = true });
                    // With no current Application, this block is skipped, EnableStatusWatching
                    // stays false and the watcher is not refreshed.
                    Application.Current?.Dispatcher.Invoke(() =>
                    {
                        _libraryStoreChangeNotifier.StoreDirectoryChanged();
                        _fallbackLibraryStoreChangeNotifier?.StoreDirectoryChanged();
                        this.EnableStatusWatching = enableStatusWhenFinished;
                        _statusWatcher.Refresh();                            
                    });
                    _libraryLocation.TrackCurrentLocation(_libraryDirectory);
                }
            }
        }

        private string _libraryDirectory = "";

        /// <summary>
        /// Recomputed on every read from the current LibraryDirectory; TagIconCache builds its icon
        /// paths under it.
        /// </summary>
        public string LibraryMetadataDirectory => Path.Combine(LibraryDirectory, ".metadata");

        public string LibraryTempRestoreDirectory { get; set; }

        public bool IsMoving { get; set; }


        /// <summary>
        /// Tests whether the Library directory is missing.
        /// </summary>
        public bool IsMissing =>
            IsInitialized && !this.IsMoving && !_directory.Exists(this.LibraryDirectory);

        /// <summary>
        /// Tests whether <see cref="LibraryDirectory">LibraryDirectory</see> has been assigned. 
        /// The value is also true while <see cref="IsMoving">IsMoving</see> is true.
        /// </summary>
        public bool IsInitialized => !string.IsNullOrEmpty(LibraryDirectory) || this.IsMoving;

    }
}
