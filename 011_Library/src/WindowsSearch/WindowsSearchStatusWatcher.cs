using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using Microsoft.Search.Interop;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.Wrappers;
using static ObsaDex.DependencyInjection.Dependency;
using Thread = System.Threading.Thread;
namespace Library.WindowsSearch
{
	/// <summary>
	/// Polls the Windows Search system index on a dedicated STA thread and maps its catalog state,
	/// plus whether the library folder is local and in crawl scope, to a library store status.
	/// </summary>
	internal class WindowsSearchStatusWatcher : ILibraryStoreStatusWatcher, IDisposable
	{
		private const int WindowsSearchStatusCheckPeriodInSeconds = 20;
		/// <summary>
		/// Starts true so the first tick skips the catch-all record check and restores the normal
		/// period.
		/// </summary>
		private bool _quickRefresh = true;
		private List<FileType> _fileTypesToCheck = FileType.All.ToList();

		private ISearchCatalogManager _searchCatalogManager;
		private DispatcherTimer _timer;
		private Dispatcher _uiThreadDispatcher;
		private Thread _backgroundThread;
		private readonly ILibraryStore _libraryStore;
		private readonly IDirectory _directory;

		private PowerStatus _powerStatus;

		public WindowsSearchStatusWatcher(ILibraryStore libraryStore, IDirectory directory = null)
		{
			_libraryStore = libraryStore;
			_powerStatus = new PowerStatus();
			_directory = directory ?? DependencyContainer.Resolve<IDirectory>();
		}

		public void Start()
		{
			StartBackgroundThread();
		}

		/// <summary>
		/// Shortens the next tick to 100 ms; the tick then restores the 20-second period and skips
		/// the catch-all check once.
		/// </summary>
		public void Refresh()
		{
			_quickRefresh = true;
			if(_timer != null)
			{
				_timer.Interval = TimeSpan.FromMilliseconds(100);
			}
		}

		private void StartBackgroundThread()
		{
			try
			{
				_uiThreadDispatcher = Application.Current?.Dispatcher;

				// The timer is created on this thread so its ticks, and the COM search calls they
				// make, run on the STA thread's own dispatcher rather than the UI thread.
				_backgroundThread = new Thread(() =>
				{
					_timer = new DispatcherTimer();
					_timer.Tick += _timer_Tick;
					_timer.Interval = TimeSpan.FromSeconds(WindowsSearchStatusCheckPeriodInSeconds);
					_timer.Start();

					// Blocks this thread in a message loop until BeginInvokeShutdown in
					// StopBackgroundThread ends it.
					Dispatcher.Run();
				});
				_backgroundThread.SetApartmentState(ApartmentState.STA);
				_backgroundThread.IsBackground = true;
				_backgroundThread.Start();
			}
			catch(Exception) { }
		}

		private void StopBackgroundThread()
		{
			if(_timer != null)
			{
				_timer.Stop();
			}

			if(_backgroundThread != null)
			{
				// FromThread returns null if no dispatcher was ever created on that thread, hence
				// the null check.
				Dispatcher dispatcher = Dispatcher.FromThread(_backgroundThread);
				dispatcher?.BeginInvokeShutdown(DispatcherPriority.Normal);
			}
		}

		/// <summary>
		/// Returns true only when the search service runs and a SYSTEMINDEX catalog manager is
		/// held; if the service stops, the cached manager is dropped so it is fetched again later.
		/// </summary>
		private bool EnsureSearchManagerExists()
		{
			if(WindowsSearchService.IsRunning())
			{
				if(_searchCatalogManager == null)
				{
					CSearchManager manager = new CSearchManagerClass();
					try
					{
						_searchCatalogManager = manager.GetCatalog("SYSTEMINDEX");

						return _searchCatalogManager != null;
					}
					catch(Exception) { return false; }
				}
				else { return true; }
			}
			else
			{
				InvalidateSearchManager();
				return false;
			}
		}

		private void InvalidateSearchManager()
		{
			_searchCatalogManager = null;
		}

		#region Private Methods, Timer Tick

		private void _timer_Tick(object sender, EventArgs e)
		{
			try
			{
				// True on every regular tick; false on the first tick and on the one after
				// Refresh, which skip the catch-all check.
				bool isFastRefresh = !_quickRefresh;
				if(_quickRefresh)
				{
					_quickRefresh = false;
					_timer.Interval = TimeSpan.FromSeconds(WindowsSearchStatusCheckPeriodInSeconds);
				}

				// if library store hasn't been initialized yet, we are still in a state of unknown and so
				// just return the full functionality state on
				if(!_libraryStore.IsInitialized)
				{
					_libraryStore.ChangeStatus(LibraryStoreStatus.EnabledFullFunctionality, LibraryStoreStatusDetail.EnabledFullFeatures);
					return;
				}

				// If the manager cannot be had, control falls through to report
				// IndexingUnavailable with DisabledService.
				if(EnsureSearchManagerExists())
				{
					var crawlManager = new WindowsSearchCrawlScopeManager();

					// determine indexed scope
					bool directoryIncluded = crawlManager.IsFolderInIndex(_libraryStore.LibraryDirectory);

					// determine network
					bool directoryNetwork = Directory.PathIsNetworkPath(_libraryStore.LibraryDirectory);

					// determine index status
					_searchCatalogManager.GetCatalogStatus(out _CatalogStatus newCatalogStatus,
						 out _CatalogPausedReason newCatalogPausedReason);

					CatalogStatusToStoreStatus(newCatalogStatus, newCatalogPausedReason, directoryIncluded,
						 directoryNetwork,
						 _powerStatus.BatterySaverModeEnabled, out LibraryStoreStatus newStatus,
						 out LibraryStoreStatusDetail newStatusDetail);

					// add in catch-all behavior
					if(isFastRefresh)
					{
						OverrideStoreStatusCatchAll(ref newStatus, ref newStatusDetail);
					}

					// finally notify the library store of the change
					if(_libraryStore.EnableStatusWatching)
					{
						_libraryStore.ChangeStatus(newStatus, newStatusDetail);

						// reset catch-all if necessary
						ResetStoreStatusCatchAll(newStatus, newStatusDetail);
					}

					return; // all's well that ends well
				}
			}
			catch(Exception) { InvalidateSearchManager(); }

			if(_libraryStore.EnableStatusWatching)
			{
				_libraryStore.ChangeStatus(LibraryStoreStatus.IndexingUnavailable, LibraryStoreStatusDetail.DisabledService);

				// reset catch-all if necessary
				ResetStoreStatusCatchAll(LibraryStoreStatus.IndexingUnavailable, LibraryStoreStatusDetail.DisabledService);
			}
		}

		// catch-all behavior since it is very expensive to continuously check if there exist any records in the library when the app is
		// opened and the status needs to be checked periodically
		// so we check for the existence of each file type, once, when the indexer is in a normal state and there remain file types to check
		// then we assume, when the next status check changes in a bad manner, that the indexing is deficient in these file type(s)
		// and thus render the indexing state "Indeterminate" with the appropriate status detail
		// it is possible that nothing was actually wrong with the index, but when this method does its job 
		// it will correctly assess if there are records for a file type before making it in Indeterminate and thus nothing will indeed be wrong
		// also, once status changes away from the normal state, we reset the file types to check so that if we receive notice that
		// the indexing status is normal again we have another chance to check for records once again
		internal void OverrideStoreStatusCatchAll(ref LibraryStoreStatus newStatus, ref LibraryStoreStatusDetail newStatusDetail)
		{
			// Runs only while the mapped status is fully enabled and some file types remain
			// unverified, so the costly record queries stop once every present type has shown
			// records.
			if(newStatus == LibraryStoreStatus.EnabledFullFunctionality &&
				newStatusDetail == LibraryStoreStatusDetail.EnabledFullFeatures &&
				_fileTypesToCheck.Any())
			{
				CancellationToken cancel = new CancellationToken();
				var libQuery = _libraryStore.CreateLibraryQuery();
				// Only types with at least one matching file on disk are queried; the extra
				// EndsWith filter drops files whose extension merely begins with the type's, since
				// a wildcard pattern can match longer extensions. With no such files the list is
				// empty and the status stays unchanged.
				Tuple<FileType, Task<bool>>[] queryTasks =
					_fileTypesToCheck.Where(type => _directory.Enumerate(_libraryStore.LibraryDirectory, "*" + type.Extension)
							.Where(file => file.EndsWith(type.Extension, StringComparison.CurrentCultureIgnoreCase)).Any())
						.Select(type => new Tuple<FileType, Task<bool>>(type, libQuery.GetLibraryHasRecordsAsync("", new MediaTypeSearchCriteria(type), cancel, true))).ToArray();

				Task<bool>[] tasks = queryTasks.Select(t => t.Item2).ToArray();
				// The token is never cancelled, so this waits for every query to finish.
				Task.WaitAll(tasks, cancel);
				if(queryTasks.Any(item => !item.Item2.Result))
				{
					// one or more queries returned no results to possibly indicate a failure of the index
					newStatusDetail = LibraryStoreStatusDetail.IndeterminateOther;
					newStatus = LibraryStoreStatus.Indeterminate;
				}

				// remove all queries that returned results to ensure that a Store Status of Enabled > Enabled is reported
				// and thus avoid the slow behavior of this routine
				foreach(var (type, _) in queryTasks.Where(item => item.Item2.Result))
				{
					// Types with no records stay in the list and are queried again on the next
					// tick.
					_fileTypesToCheck.Remove(type);
				}
			}
		}

		// reset the catch-all if the status returns to normal
		private void ResetStoreStatusCatchAll(LibraryStoreStatus status, LibraryStoreStatusDetail statusDetail)
		{
			// Any status other than fully enabled refills the list, so a return to normal
			// re-verifies every type.
			if(status != LibraryStoreStatus.EnabledFullFunctionality ||
				statusDetail != LibraryStoreStatusDetail.EnabledFullFeatures)
			{
				_fileTypesToCheck = FileType.All.ToList();
			}
		}

		/// <summary>
		/// Checks run in order: network path, folder not in scope, paused with its reason, full
		/// crawl, shutting down; the first match wins. Any other catalog state, or a paused reason
		/// not listed, keeps fully enabled.
		/// </summary>
		private void CatalogStatusToStoreStatus(_CatalogStatus newCatalogStatus, _CatalogPausedReason newCatalogPausedReason,
			bool directoryIndexed,
			bool directoryNetwork, bool batterySaver,
			out LibraryStoreStatus newStatus,
			out LibraryStoreStatusDetail newStatusDetail)
		{
			// Default assumption
			newStatus = LibraryStoreStatus.EnabledFullFunctionality;
			newStatusDetail = LibraryStoreStatusDetail.EnabledFullFeatures;

			// Local library on network?
			if(directoryNetwork)
			{
				newStatus = LibraryStoreStatus.IndexingUnavailable;
				newStatusDetail = LibraryStoreStatusDetail.EnabledNetwork;
				return;
			}

			// Local directory indexed?
			if(!directoryIndexed)
			{
				newStatus = LibraryStoreStatus.IndexingUnavailable;
				newStatusDetail = LibraryStoreStatusDetail.DisabledFolderNotIndexed;
				return;
			}

			// Paused?
			if(newCatalogStatus == _CatalogStatus.CATALOG_STATUS_PAUSED)
			{
				// Paused externally (e.g. battery saver)?
				if(newCatalogPausedReason == _CatalogPausedReason.CATALOG_PAUSED_REASON_EXTERNAL)
				{
					newStatus = LibraryStoreStatus.Indeterminate;
					if(batterySaver)
					{
						newStatusDetail = LibraryStoreStatusDetail.IndeterminatePausedBattery;
					}
					else
					{
						newStatusDetail = LibraryStoreStatusDetail.IndeterminatePausedOther;
					}
					return;
				}
				// Low battery?
				else if(newCatalogPausedReason == _CatalogPausedReason.CATALOG_PAUSED_REASON_LOW_BATTERY)
				{
					newStatus = LibraryStoreStatus.Indeterminate;
					newStatusDetail = LibraryStoreStatusDetail.IndeterminatePausedBattery;
					return;
				}
				// Other?
				else if(newCatalogPausedReason == _CatalogPausedReason.CATALOG_PAUSED_REASON_HIGH_CPU ||
					newCatalogPausedReason == _CatalogPausedReason.CATALOG_PAUSED_REASON_HIGH_IO ||
					newCatalogPausedReason == _CatalogPausedReason.CATALOG_PAUSED_REASON_HIGH_NTF_RATE)
				{
					newStatus = LibraryStoreStatus.Indeterminate;
					newStatusDetail = LibraryStoreStatusDetail.IndeterminatePausedOther;

					return;
				}
			}
			else if(newCatalogStatus == _CatalogStatus.CATALOG_STATUS_FULL_CRAWL)
			{
				newStatus = LibraryStoreStatus.Indeterminate;
				newStatusDetail = LibraryStoreStatusDetail.IndeterminateFullReindexing;
				return;
			}
			else if(newCatalogStatus == _CatalogStatus.CATALOG_STATUS_SHUTTING_DOWN)
			{
				// indexer is shutting down
				newStatus = LibraryStoreStatus.IndexingUnavailable;
				newStatusDetail = LibraryStoreStatusDetail.DisabledService;
			}
		}

		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
			if(disposing)
			{
				// Dispose managed objects
				StopBackgroundThread();
			}
		}

		#endregion IDisposable Implementation
	}
}
