/*
 * Stand-in for the Windows Search interop assembly (the search manager, its SYSTEMINDEX catalog
 * and the catalog's crawl scope), which exists only on Windows with the WSearch service. The
 * crawl scope is kept per process: folders added by a user scope rule are in scope, with their
 * subfolders. The catalog is always idle.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Microsoft.Search.Interop
{
    public enum _CatalogStatus
    {
        CATALOG_STATUS_IDLE = 0,
        CATALOG_STATUS_PAUSED = 1,
        CATALOG_STATUS_RECOVERING = 2,
        CATALOG_STATUS_FULL_CRAWL = 3,
        CATALOG_STATUS_INCREMENTAL_CRAWL = 4,
        CATALOG_STATUS_PROCESSING_NOTIFICATIONS = 5,
        CATALOG_STATUS_SHUTTING_DOWN = 6
    }

    public enum _CatalogPausedReason
    {
        CATALOG_PAUSED_REASON_NONE = 0,
        CATALOG_PAUSED_REASON_HIGH_IO = 1,
        CATALOG_PAUSED_REASON_HIGH_CPU = 2,
        CATALOG_PAUSED_REASON_HIGH_NTF_RATE = 3,
        CATALOG_PAUSED_REASON_LOW_BATTERY = 4,
        CATALOG_PAUSED_REASON_LOW_MEMORY = 5,
        CATALOG_PAUSED_REASON_LOW_DISK = 6,
        CATALOG_PAUSED_REASON_DELAYED_RECOVERY = 7,
        CATALOG_PAUSED_REASON_USER_ACTIVE = 8,
        CATALOG_PAUSED_REASON_EXTERNAL = 9,
        CATALOG_PAUSED_REASON_UPGRADING = 10
    }

    public interface CSearchManager
    {
        ISearchCatalogManager GetCatalog(string catalog);
    }

    public class CSearchManagerClass : CSearchManager
    {
        public ISearchCatalogManager GetCatalog(string catalog)
        {
            if (!catalog.Equals("SystemIndex", StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("Unknown catalog " + catalog);
            }
            return new SearchCatalogManager();
        }
    }

    public interface ISearchCatalogManager
    {
        void GetCatalogStatus(out _CatalogStatus status, out _CatalogPausedReason pausedReason);
        ISearchCrawlScopeManager GetCrawlScopeManager();
    }

    public interface ISearchCrawlScopeManager
    {
        /// <summary>
        /// Nonzero when the url lies in the crawl scope.
        /// </summary>
        int IncludedInCrawlScope(string url);
        void AddUserScopeRule(string url, int include, int overrideChildren, uint followFlags);
        void RemoveScopeRule(string url);
        void SaveAll();
    }

    internal sealed class SearchCatalogManager : ISearchCatalogManager
    {
        public void GetCatalogStatus(out _CatalogStatus status, out _CatalogPausedReason pausedReason)
        {
            // Always reports an idle catalog that is not paused, whereas Windows Search reports
            // the catalog's current crawl state and pause reason.
            status = _CatalogStatus.CATALOG_STATUS_IDLE;
            pausedReason = _CatalogPausedReason.CATALOG_PAUSED_REASON_NONE;
        }

        public ISearchCrawlScopeManager GetCrawlScopeManager() => new SearchCrawlScopeManager();
    }

    internal sealed class SearchCrawlScopeManager : ISearchCrawlScopeManager
    {
        private static readonly List<string> IncludedFolders = new List<string>();

        private static string Normalize(string url) => Path.GetFullPath(url).TrimEnd('\\', '/');

        public int IncludedInCrawlScope(string url)
        {
            string path = Normalize(url);
            lock (IncludedFolders)
            {
                return IncludedFolders.Any(folder => path.Equals(folder, StringComparison.OrdinalIgnoreCase)
                    || path.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) ? 1 : 0;
            }
        }

        /// <summary>
        /// overrideChildren and followFlags are ignored, and an include of 0 only drops any rule
        /// for the url. Windows Search would instead add an exclusion rule.
        /// </summary>
        public void AddUserScopeRule(string url, int include, int overrideChildren, uint followFlags)
        {
            lock (IncludedFolders)
            {
                RemoveScopeRule(url);
                if (include != 0)
                {
                    IncludedFolders.Add(Normalize(url));
                }
            }
        }

        public void RemoveScopeRule(string url)
        {
            lock (IncludedFolders)
            {
                IncludedFolders.RemoveAll(folder => folder.Equals(Normalize(url), StringComparison.OrdinalIgnoreCase));
            }
        }

        /// <summary>
        /// Does nothing: in this stub, rules apply at once and last only for the process. Windows
        /// Search commits scope changes on SaveAll and keeps them.
        /// </summary>
        public void SaveAll()
        {
        }
    }
}
