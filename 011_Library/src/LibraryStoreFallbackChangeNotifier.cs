using System;
using System.IO;
using System.Windows.Threading;

namespace Library
{
    /// <summary>
    /// This class handles notifying library when changes have occured to library files on the file system if Windows Indexer is not enabled.
    /// </summary>
    public class LibraryStoreFallbackChangeNotifier : ILibraryStoreChangeNotifier, IDisposable
    {
        #region Fields

        private readonly ILibraryStore _libraryStore;

        private FileSystemWatcher _fileSystemWatcher;

        #endregion Fields

        #region Private constants

        /// <summary>
        /// Events are collapsed into one store notification 750 ms after the last event, because
        /// the timer restarts on each event.
        /// </summary>
        private TimeSpan TimerNotifierDelay = TimeSpan.FromMilliseconds(750);
        /// <summary>
        /// During a steady stream of events, a notification is still forced once 10 s have passed
        /// since the first pending event.
        /// </summary>
        private TimeSpan TimerNotifierMaxTimeout = TimeSpan.FromMilliseconds(10 * 1000);

        private bool _pendingUpdate = new bool();
        private DateTime _lastUpdateTime = new DateTime();

        private DispatcherTimer _timerFileChanged = new DispatcherTimer();

        #endregion Private constants

        #region Constructor

        public LibraryStoreFallbackChangeNotifier(ILibraryStore libraryStore)
        {
            _libraryStore = libraryStore;

            _fileSystemWatcher = new FileSystemWatcher();
            _fileSystemWatcher.Changed += new FileSystemEventHandler(_fileSystemWatcher_ItemChanged);
            _fileSystemWatcher.Created += new FileSystemEventHandler(_fileSystemWatcher_ItemChanged);
            _fileSystemWatcher.Deleted += new FileSystemEventHandler(_fileSystemWatcher_ItemChanged);
            _fileSystemWatcher.Renamed += new RenamedEventHandler(_fileSystemWatcher_ItemChanged);
            _fileSystemWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName | NotifyFilters.LastWrite; 
            _fileSystemWatcher.Filter = "*.*";

            _timerFileChanged.Interval = TimerNotifierDelay;
            _timerFileChanged.Tick += new EventHandler(_timerFileChanged_Tick);
        }

        #endregion Constructor

        #region Methods

        private void NotifyStoreChanged()
        {
            _pendingUpdate = false;
            // Clearing the pending flag here starts a new burst window with the next event.
            _lastUpdateTime = DateTime.Now;
            _libraryStore.NotifyStoreChanged();
        }

        /// <summary>
        /// This is raised on a watcher thread and is passed on to the dispatcher that owns the
        /// timer, so the shared flags are only used on that thread.
        /// </summary>
        void _fileSystemWatcher_ItemChanged(object sender, FileSystemEventArgs e)
        {
            if (!_timerFileChanged.Dispatcher.CheckAccess())
            {
                _timerFileChanged.Dispatcher.BeginInvoke(DispatcherPriority.Normal, new Action(() => _fileSystemWatcher_ItemChanged(sender, e)));
                return;
            }
            // Don't receive notifications if we are in full functionality mode
            if (_libraryStore.Status == LibraryStoreStatus.EnabledFullFunctionality) return;

            DateTime now = DateTime.Now;

            if (_pendingUpdate &&
                ((now - _lastUpdateTime) > TimerNotifierMaxTimeout))
            {
                NotifyStoreChanged();
            }
            else
            {
                if (!_pendingUpdate)
                {
                    _pendingUpdate = true;
                    _lastUpdateTime = now;
                }
                // Start on a running DispatcherTimer restarts the interval, which gives the
                // debounce.
                _timerFileChanged.Start();
            }
        }

        private void _timerFileChanged_Tick(object sender, EventArgs e)
        {
            // Stopped first so one burst gives one notification.
            _timerFileChanged.Stop();
            NotifyStoreChanged();
        }

        public void StoreDirectoryChanged()
        {
            try
            {
                // Events are turned off before the path changes, so there are no events for a
                // half-switched path. A missing folder throws and leaves watching off.
                _fileSystemWatcher.EnableRaisingEvents = false;

                _fileSystemWatcher.Path = _libraryStore.LibraryDirectory;

                _fileSystemWatcher.EnableRaisingEvents = true;
            }
            catch (Exception)
            {
                // To make sure we never crash due to directory changed events. Should only happen if library folder is renamed or deleted
            }
        }

        #endregion Methods

        #region IDisposable

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The timer is stopped and unhooked here, so a pending tick does not notify after
                // disposal.
                _timerFileChanged.Stop();
                _timerFileChanged.Tick -= _timerFileChanged_Tick;
                _fileSystemWatcher.Dispose();
            }
        }

        #endregion IDisposable
    }
}
