/*
 * Adds and removes folders in the crawl scope of the Windows Search system index through its COM
 * interop interfaces. Each public method first checks that the search service is running and
 * fetches a fresh crawl-scope manager for the SystemIndex catalog. It then works folder by folder,
 * swallowing per-folder errors, and saves the catalog once at the end. No exception leaves these
 * methods; a stopped service or an unreachable catalog gives false.
 */
using Microsoft.Search.Interop;
using System;

namespace Library.WindowsSearch
{
    internal class WindowsSearchCrawlScopeManager : ILibraryStoreCrawlScopeManager
    {
        /// <summary>
        /// Replaced on each refresh, and only used right after RefreshCrawlScopeManager has
        /// returned true.
        /// </summary>
        private ISearchCrawlScopeManager _crawlScopeManager;

        #region Hidden flags defined by the <see cref="ISearchCrawlScopeManager"/> interface <code>
        /// <summary>Source: https://docs.microsoft.com/en-us/previous-versions/windows/desktop/search/-search-isearchcrawlscopemanagerruleex-followflags </summary>
        enum _FOLLOW_FLAGS
        {
            FF_INDEXCOMPLEXURLS = 0x00000001,
            FF_SUPPRESSINDEXING = 0x00000002,
        }
        #endregion
            /// <summary>
            /// Builds a new search manager on every call. When the service is not running, it
            /// returns false and leaves the previous manager in place.
            /// </summary>
            private bool RefreshCrawlScopeManager()
        {
            if (WindowsSearchService.IsRunning())
            {
                CSearchManager manager = new CSearchManagerClass();
                try
                {
                    ISearchCatalogManager catalog = manager.GetCatalog("SystemIndex");
                    _crawlScopeManager = catalog.GetCrawlScopeManager();
                    return _crawlScopeManager != null;
                }
                catch (Exception)
                {
                }
            }
            return false;
        }

        public bool IsFolderInIndex(string folder)
        {
            // If this fails, then this is what we expect.
            try
            {
                if (RefreshCrawlScopeManager())
                {
                    // The interface reports inclusion as a nonzero integer.
                    return _crawlScopeManager.IncludedInCrawlScope(folder) != 0;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool AddFoldersToIndex(params string[] folders)
        {
            try
            {
                if (RefreshCrawlScopeManager())
                {
                    bool saveCatalog = false;
                    foreach (var folder in folders)
                    {
                        try
                        {
                            // Folders already in scope are skipped, so they neither add a rule nor
                            // cause a save.
                            if (_crawlScopeManager.IncludedInCrawlScope(folder) == 0)
                            {
                                _crawlScopeManager.AddUserScopeRule(folder, 1, 1, (uint)_FOLLOW_FLAGS.FF_INDEXCOMPLEXURLS);
                                saveCatalog = true;
                            }
                        }
                        catch (Exception) 
                        {
                        }
                    }
                    if (saveCatalog)
                    {
                        _crawlScopeManager.SaveAll();
                    }
                    // True means the catalog was reachable, even if some or all folders failed on
                    // their own.
                    return true;
                }
            }
            catch (Exception)
            {
            }
            return false;
        }

        public bool RemoveFoldersFromIndex(params string[] folders)
        {
            try
            {
                if (RefreshCrawlScopeManager())
                {
                    bool saveCatalog = false;
                    foreach (var folder in folders)
                    {
                        try
                        {
                            if (_crawlScopeManager.IncludedInCrawlScope(folder) != 0)
                            {
                                _crawlScopeManager.RemoveScopeRule(folder);
                            }
                            // Set for every folder whose check did not throw, whether or not a
                            // rule was removed. So folders that were never in scope still cause a
                            // save and a true result.
                            saveCatalog = true;
                        }
                        catch (Exception) 
                        {
                        }
                    }
                    if (saveCatalog)
                    {
                        _crawlScopeManager.SaveAll();
                        return true;
                    }
                }
            }
            catch (Exception)
            {
            }
            // False when the service is down, the catalog is unreachable, or every folder threw.
            return false;
        }
    }
}
