/*
 * Counts library files by media type and builds a year, month and day tree of their dates from one
 * grouped Windows Search query. The query groups indexed files in the library folder by extension.
 * Each group's child rows are counted, and each child's encoded media date, or else its creation
 * date, is turned into local time and tallied into year, month and day nodes. The group counts are
 * then added to the video, image and all-files totals. The index is queried only when the store
 * status is full functionality or indeterminate.
 */
using Library.UI;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;

namespace Library.WindowsSearch
{
    /// <summary>
    /// Keeps only the store reference, so each call uses the status, directory and database the
    /// store has at that moment.
    /// </summary>
    internal sealed class MediaTypeQuery : IMediaTypeQuery
    {
        public MediaTypeQuery(ILibraryStore libraryStore)
        {
            _libraryStore = libraryStore;
        }

        public async Task<(AllFileTypeItemViewModel allItem, ImageFileTypeItemViewModel imageItem, VideoFileTypeItemViewModel videoItem, IList<YearItemViewModel> children)> GetTypesAsync(CancellationToken cancellationToken)
        {
            // Task.Run moves the query setup and OLE DB calls off the caller's thread, and unwraps
            // the inner task so the tuple comes back directly.
            return await Task.Run(() => GetTypes(cancellationToken));
        }

        private async Task<(AllFileTypeItemViewModel allItem, ImageFileTypeItemViewModel imageItem, VideoFileTypeItemViewModel videoItem, IList<YearItemViewModel> children)> GetTypes(CancellationToken cancellationToken)
        {
            AllFileTypeItemViewModel allItem = new AllFileTypeItemViewModel();
            ImageFileTypeItemViewModel imageItem = new ImageFileTypeItemViewModel();
            VideoFileTypeItemViewModel videoItem = new VideoFileTypeItemViewModel();
            ObservableCollection<YearItemViewModel> years = new ObservableCollection<YearItemViewModel>();
            // The dictionaries find an existing node by (year), (year, month) or (year, month,
            // day); the collections hold the same nodes in display order.
            Dictionary<int, YearItemViewModel> yearsDict = new Dictionary<int, YearItemViewModel>();
            Dictionary<(int,int),MonthItemViewModel> monthsDict = new Dictionary<(int, int), MonthItemViewModel>();
            Dictionary<(int, int, int), DayItemViewModel> daysDict = new Dictionary<(int, int, int), DayItemViewModel>();

            // Like the items query, the index is asked only while it is usable; otherwise the
            // counts stay zero and the year list empty.
            if (_libraryStore.Status == LibraryStoreStatus.EnabledFullFunctionality ||
                _libraryStore.Status == LibraryStoreStatus.Indeterminate)
            {
                using (DbDataReader reader = await _libraryStore.Database.Query(BuildSqlString()).ExecuteReaderAsync(cancellationToken))
                {
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        int columnFileExtension = reader.GetOrdinal(Library.WindowsSearch.Properties.FileExtension);
                        int columnSubRows = reader.GetOrdinal(QueryConstants.HierachicalRows);

                        string fileExt = "";
                        bool validExt = false;
                        if (!reader.IsDBNull(columnFileExtension))
                        {
                            fileExt = reader.GetString(columnFileExtension);
                            validExt = true;
                        }

                        // Every child row adds to count, including rows with no usable date. Type
                        // totals can therefore exceed what the year tree shows.
                        int count = 0;
                        if (!reader.IsDBNull(columnSubRows))
                        {
                            using (DbDataReader subRowReader = reader.GetData(columnSubRows))
                            {
                                int columnDateEncoded = subRowReader.GetOrdinal(Library.WindowsSearch.Properties.DateEncoded);
                                int columnDateCreated = subRowReader.GetOrdinal(Library.WindowsSearch.Properties.DateCreated);
                                while (await subRowReader.ReadAsync(cancellationToken))
                                {
                                    ++count;
                                    // The encoded media date wins over the creation date. A row
                                    // with neither is counted for its type but placed in no year.
                                    DateTime? dateTime = null;
                                    DateTime localTime = DateTime.MinValue;
                                    try
                                    {
                                        // Get the date
                                        if (!subRowReader.IsDBNull(columnDateEncoded))
                                        {
                                            dateTime = subRowReader.GetDateTime(columnDateEncoded);
                                        }
                                        else if (!subRowReader.IsDBNull(columnDateCreated))
                                        {
                                            dateTime = subRowReader.GetDateTime(columnDateCreated);
                                        }

                                        if (dateTime != null)
                                        {
                                            // A value of unspecified kind is treated as UTC by
                                            // ToLocalTime. Example: 2021-01-01 02:00 UTC on a
                                            // UTC−5 machine is tallied under 2020, December, day
                                            // 31.
                                            localTime = ((DateTime)dateTime).ToLocalTime();
                                            int localYear = localTime.Year;
                                            int localMonth = localTime.Month;
                                            int localDay = localTime.Day;

                                            // Get the year
                                            YearItemViewModel year = null;
                                            if (!yearsDict.TryGetValue(localYear, out year))
                                            {
                                                year = new YearItemViewModel(localYear);
                                                // Created and inserted in order on first sight.
                                                // Later items for that year find it through
                                                // yearsDict and only raise its Count.
                                                years.AddSorted(year);
                                                yearsDict[localYear] = year;
                                            }
                                            year.Count++;

                                            // Get the month
                                            MonthItemViewModel month = null;
                                            if (!monthsDict.TryGetValue((localYear, localMonth), out month))
                                            {
                                                month = new MonthItemViewModel(localYear, localMonth);
                                                year.Children.AddSorted(month);
                                                monthsDict[(localYear, localMonth)] = month;
                                            }
                                            month.Count++;

                                            // Get the day
                                            DayItemViewModel day = null;
                                            if (!daysDict.TryGetValue((localYear, localMonth, localDay), out day))
                                            {
                                                day = new DayItemViewModel(localYear, localMonth, localDay);
                                                month.Children.AddSorted(day);
                                                daysDict[(localYear, localMonth, localDay)] = day;
                                            }
                                            day.Count++;
                                        }
                                    }
                                    catch (Exception)
                                    {
                                    }
                                }
                            }
                        }

                        // Add the file type
                        if (validExt)
                        {
                            // MP4 goes to video, and SNAGX, PNG or JPG go to images. Any non-null
                            // FileType, including these, also goes to the all-files total; a null
                            // result adds to none of them.
                            FileType fileType = FileType.FromString(fileExt);
                            if (fileType == FileType.MP4)
                            {
                                videoItem.Count += count;
                            }
                            else if (fileType == FileType.SNAGX || fileType == FileType.PNG || fileType == FileType.JPG)
                            {
                                imageItem.Count += count;
                            }
                            if (fileType != null)
                            {
                                allItem.Count += count;
                            }
                        }
                    }
                }
            }

            return (allItem, imageItem, videoItem, years);
        }

        /// <summary>
        /// Filters to every type in FileType.All and to the library folder, giving WHERE
        /// (SYSTEM.FILEEXTENSION='…' OR …) AND DIRECTORY='…', then groups on extension. Each
        /// group's files come back as child rows in the column named by HierachicalRows.
        /// </summary>
        private string BuildSqlString()
        {
            string fileExtString = WindowsSearchSqlHelper.BuildFileTypeString(FileType.All);
            string locationString = WindowsSearchSqlHelper.BuildDirectoryString(_libraryStore.LibraryDirectory);
            var whereString = WindowsSearchSqlHelper.BuildWhereClause( new[] { fileExtString, locationString } );

            return $"GROUP ON {Library.WindowsSearch.Properties.FileExtension} OVER( SELECT {Library.WindowsSearch.Properties.ItemUrl}, {Library.WindowsSearch.Properties.FileExtension}, {Library.WindowsSearch.Properties.DateEncoded}, {Library.WindowsSearch.Properties.DateCreated} FROM {QueryConstants.SystemIndex} {whereString} )";
        }

        private readonly ILibraryStore _libraryStore;
    }

}
