/*
 * Answers library listing queries from the Windows Search index, from the library folder on disk,
 * or from both, depending on the store's status. GetLibrary reads index rows into view models when
 * the status is EnabledFullFunctionality or Indeterminate. It scans the directory whenever the
 * status is not EnabledFullFunctionality, and in the Indeterminate case it records indexed paths
 * so the scan skips them. BuildSqlString produces the single query that both index paths run, and
 * its selected columns are the ones read back by name. Items go either to the collection itself or
 * to its InteropList, as isInterop selects.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

using Library.UI;

namespace Library.WindowsSearch
{
    class LibraryQuery : ILibraryQuery
    {
        private readonly ILibraryStore _libraryStore;

        public LibraryQuery(ILibraryStore libraryStore)
        {
            _libraryStore = libraryStore;
        }

        /// <summary>
        /// Stops at the first index row with a non-null item URL. With status DisabledFallback it
        /// returns false without querying, and unlike GetLibrary it never looks at the directory.
        /// </summary>
        public async Task<bool> GetLibraryHasRecordsAsync(string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, bool isInterop)
        {
            LibraryItemViewModelCollection libraryCollection = new LibraryItemViewModelCollection();

            if (_libraryStore.Status != LibraryStoreStatus.DisabledFallback)
            {
                using (DbDataReader reader = await _libraryStore.Database
                    .Query(BuildSqlString(searchKeywords, searchCriteria))
                    .ExecuteReaderAsync(cancellationToken))
                {
                    int columnItemUrl = reader.GetOrdinal("SYSTEM.ITEMURL");

                    while (await reader.ReadAsync(cancellationToken))
                    {
                        if (reader.IsDBNull(columnItemUrl)) continue;

                        return true;
                    }
                }
            }

            return false;
        }

        public async Task<LibraryItemViewModelCollection> GetLibraryAsync(string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, bool isInterop)
        {
            // Task.Run unwraps the inner task, so the query and any directory scan run on a pool
            // thread, and the returned task completes with the finished collection.
            return await Task.Run(() => GetLibrary(searchKeywords, searchCriteria, cancellationToken, isInterop));
        }

        private async Task<LibraryItemViewModelCollection> GetLibrary(string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, bool isInterop)
        {
            LibraryItemViewModelCollection libraryCollection = new LibraryItemViewModelCollection();

            // Only the Indeterminate status gathers both sources, so only then are indexed paths
            // tracked, ignoring case, to keep the directory scan from adding them twice.
            HashSet<string> filesAdded =
                (_libraryStore.Status == LibraryStoreStatus.Indeterminate)
                ? new HashSet<string>(StringComparer.OrdinalIgnoreCase)
                : null;

            if (_libraryStore.Status == LibraryStoreStatus.EnabledFullFunctionality ||
                _libraryStore.Status == LibraryStoreStatus.Indeterminate)
            {
                if (_libraryStore.Status != LibraryStoreStatus.DisabledFallback)
                {
                    using (DbDataReader reader = await _libraryStore.Database
                        .Query(BuildSqlString(searchKeywords, searchCriteria))
                        .ExecuteReaderAsync(cancellationToken))
                    {
                        // Ordinals are looked up once per query rather than once per row.
                        int columnItemUrl = reader.GetOrdinal("SYSTEM.ITEMURL");
                        int columnDateCreated = reader.GetOrdinal("SYSTEM.DATECREATED");
                        int columnDateEncoded = reader.GetOrdinal("SYSTEM.MEDIA.DATEENCODED");
                        int columnDateModified = reader.GetOrdinal("SYSTEM.DATEMODIFIED");
                        int columnVideoDuration = reader.GetOrdinal("SYSTEM.MEDIA.DURATION");
                        int columnVideoWidth = reader.GetOrdinal("SYSTEM.VIDEO.FRAMEWIDTH");
                        int columnVideoHeight = reader.GetOrdinal("SYSTEM.VIDEO.FRAMEHEIGHT");
                        int columnSize = reader.GetOrdinal("SYSTEM.SIZE");

                        while (await reader.ReadAsync(cancellationToken))
                        {
                            // Rows without a URL are skipped and are never recorded in filesAdded.
                            if (reader.IsDBNull(columnItemUrl)) continue;

                            string itemUrl = reader.GetString(columnItemUrl);
                            string itemPath = WindowsSearchSqlHelper.ItemPathFromUrl(itemUrl);

                            DateTime modified = DateTime.MinValue;
                            DateTime created = DateTime.MinValue;

                            // The encoded media date takes precedence over the creation date; when
                            // neither is present, created stays DateTime.MinValue.
                            if (reader.IsDBNull(columnDateEncoded))
                            {
                                if (!reader.IsDBNull(columnDateCreated))
                                {
                                    created = reader.GetDateTime(columnDateCreated);
                                    created = created.ToLocalTime();
                                }
                            }
                            else if (!reader.IsDBNull(columnDateEncoded))
                            {
                                created = reader.GetDateTime(columnDateEncoded);
                                created = created.ToLocalTime();
                            }

                            if (!reader.IsDBNull(columnDateModified))
                            {
                                modified = reader.GetDateTime(columnDateModified);
                                modified = modified.ToLocalTime();
                            }

                            Int64 size = 0;
                            if (!reader.IsDBNull(columnSize))
                            {
                                // Size is read as a decimal and truncated to a whole number.
                                size = (Int64)reader.GetDecimal(columnSize);
                            }

                            Int64 videoDuration = 0;
                            if (!reader.IsDBNull(columnVideoDuration))
                            {
                                // The duration is divided by 10,000 and truncated, so 123,456,789
                                // becomes 12,345.
                                videoDuration = (Int64)(reader.GetDecimal(columnVideoDuration) / 10000);
                            }

                            // -1 marks a missing frame size, the same value that directory items
                            // get.
                            int screenCaptureWidth = -1;
                            if (!reader.IsDBNull(columnVideoWidth))
                            {
                                screenCaptureWidth = reader.GetInt32(columnVideoWidth);
                            }

                            int screenCaptureHeight = -1;
                            if (!reader.IsDBNull(columnVideoHeight))
                            {
                                screenCaptureHeight = reader.GetInt32(columnVideoHeight);
                            }

                            // The path is recorded only after its view model is built, so the
                            // directory scan can skip it.
                            LibraryItemViewModel item = new LibraryItemViewModel(itemPath, created, modified, size, videoDuration, screenCaptureWidth, screenCaptureHeight);
                            filesAdded?.Add(itemPath);

                            if (isInterop)
                            {
                                libraryCollection.InteropList.Add(item);
                            }
                            else
                            {
                                libraryCollection.Add(item);
                            }
                        }
                    }
                }
            }

            // Runs for Indeterminate as well as DisabledFallback and any other status except
            // EnabledFullFunctionality, and items from the index come first in the collection.
            if (_libraryStore.Status != LibraryStoreStatus.EnabledFullFunctionality)
            {
                GetLibraryFiles(libraryCollection, searchKeywords, searchCriteria, cancellationToken, filesAdded, isInterop);
            }

            return libraryCollection;
        }

        private static string[] WordsFromString(string wordString)
        {
            // Null or empty input gives no words, which MatchesAllKeywords treats as matching
            // everything.
            if (String.IsNullOrEmpty(wordString)) return new string[] { };
            char[] delimiter = new char[] { ' ' };
            return wordString.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Every search word must begin some word of the content, and search words must already be
        /// lowercase, as the caller lowers them. For example, "red car" matches "Red Car 2.png",
        /// but "car" alone does not match "racecar.png". The extension stays part of the last word.
        /// </summary>
        private static bool MatchesAllKeywords(string[] searchWords, string content)
        {
            if (searchWords.Length == 0) return true;

            string[] contentWords = WordsFromString(content.ToLower());

            return searchWords.All(
                searchWord => contentWords.Any(
                    contentWord => contentWord.StartsWith(searchWord)
                    )
                );
        }

        private static bool IsAlreadyAdded(HashSet<string> filesAdded, string file)
        {
            // No set means no tracking, so nothing counts as already added.
            if (filesAdded == null) return false;

            return filesAdded.Contains(file);
        }

        private void GetLibraryFiles(LibraryItemViewModelCollection libraryCollection, string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, HashSet<string> filesAdded, bool isInterop)
        {
            if (!_libraryStore.IsInitialized) return;

            // Any exception, such as one from a missing directory, is swallowed, and items added
            // before it stay in the collection.
            try
            {
                FileType[] fileTypes = null;
                // Only media-type criteria drive the directory scan; null or any other criteria,
                // such as a date range, adds nothing from disk.
                if (searchCriteria is IMediaTypeSearchCriteria mediaTypeSearchCriteria)
                {
                    fileTypes = mediaTypeSearchCriteria.FileTypes;
                }
                else return;

                // Only the top level of the library directory is enumerated, and each file's
                // extension is compared in lowercase against each FileType.
                var directory = new DirectoryInfo(_libraryStore.LibraryDirectory);

                var searchKeywordsList = WordsFromString(searchKeywords.ToLower());

                foreach (var f in directory.EnumerateFiles()
                    .Where(f =>
                        fileTypes.Any(extension => extension.Extension == f.Extension.ToLower())
                        && !IsAlreadyAdded(filesAdded, f.FullName)
                        && MatchesAllKeywords(searchKeywordsList, f.Name)
                        )
                    )
                {
                    // These times are local, the same as the times used for indexed items. Duration
                    // is 0 and size is -1 x -1 because the file is not read.
                    LibraryItemViewModel item = new LibraryItemViewModel(f.FullName, f.CreationTime, f.LastWriteTime, f.Length, 0, -1, -1);
                    if (isInterop)
                    {
                        libraryCollection.InteropList.Add(item);
                    }
                    else
                    {
                        libraryCollection.Add(item);
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        private string BuildSqlString(string searchKeywords, ISearchCriteria searchCriteria)
        {
            string whereSearchString = "";
            // An empty separator array makes Split break on white space, so tabs and newlines
            // separate keywords here, unlike the space-only split used for the directory scan.
            char[] delimiter = new char[] { };
            string[] keywordsArray = searchKeywords.Split(delimiter, StringSplitOptions.RemoveEmptyEntries);
            string wordString = WindowsSearchSqlHelper.BuildWordString(keywordsArray);
            // With no keywords, no full-text condition is added and every item in scope can match.
            if (keywordsArray.Length > 0)
            {
                whereSearchString = "CONTAINS( *, " + wordString + " )";
            }

            string whereMediaString = "";
            if (searchCriteria != null)
            {
                whereMediaString = searchCriteria.GetWhereSql();
            }

            List<string> whereParams = new List<string>();
            if (!string.IsNullOrEmpty(whereSearchString)) whereParams.Add(whereSearchString);
            if (!string.IsNullOrEmpty(whereMediaString)) whereParams.Add(whereMediaString);
            // The directory condition is always appended last, after the optional keyword and
            // criteria conditions.
            whereParams.Add(WindowsSearchSqlHelper.BuildDirectoryString(_libraryStore.LibraryDirectory));
            string whereClause = WindowsSearchSqlHelper.BuildWhereClause(whereParams);

            // These column names must match the GetOrdinal lookups in both query methods, or
            // GetOrdinal fails.
            string sql = "SELECT SYSTEM.ITEMURL, SYSTEM.DATECREATED, SYSTEM.MEDIA.DATEENCODED, SYSTEM.DATEMODIFIED, SYSTEM.SIZE, SYSTEM.MEDIA.DURATION, SYSTEM.VIDEO.FRAMEWIDTH, SYSTEM.VIDEO.FRAMEHEIGHT FROM SYSTEMINDEX " + whereClause;

            return sql;
        }
    }
}
