/*
 * Declares the Windows Search property and query names used by these queries, and builds the tag
 * tree from one grouped search query. TagsQuery groups indexed library files by keyword and counts
 * each group's child rows. It then sorts each keyword by its TagPrefix into application, website
 * or plain-tag groups, each item holding the bare name and count. The index is queried only when
 * the store status is full functionality or indeterminate; otherwise the three groups come back
 * empty.
 */
using Library.UI;
using System;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;


namespace Library.WindowsSearch
{
    /// <summary>
    /// Windows Search property identifiers. They are placed into SQL text unquoted, as column and
    /// grouping names.
    /// </summary>
    public sealed class Properties
    {
        public const string Keywords = "SYSTEM.KEYWORDS";
        public const string ItemPathDisplay = "SYSTEM.ITEMPATHDISPLAY";
        public const string ItemUrl = "SYSTEM.ITEMURL";
        public const string FileExtension = "SYSTEM.FILEEXTENSION";
        public const string DateCreated = "SYSTEM.DATECREATED";
        public const string DateModified = "SYSTEM.DATEMODIFIED";
        public const string DateEncoded = "SYSTEM.MEDIA.DATEENCODED";
        public const string FileName = "SYSTEM.FILENAME";
        public const string Size = "SYSTEM.SIZE";
        public const string VideoFrameWidth = "SYSTEM.VIDEO.FRAMEWIDTH";
        public const string VideoFrameHeight = "SYSTEM.VIDEO.FRAMEHEIGHT";
        public const string VideoDuration = "SYSTEM.MEDIA.DURATION";
    }

    public sealed class QueryConstants
    {
        /// <summary>
        /// Name of the column that holds a GROUP ON group's child rows, read through GetData.
        /// </summary>
        public const string HierachicalRows = "Chapter";
        public const string SystemIndex = "SYSTEMINDEX";
        public const string Directory = "DIRECTORY";
    }

    internal sealed class TagsQuery : ITagsQuery
    {
        public TagsQuery(ILibraryStore libraryStore)
        {
            _libraryStore = libraryStore;
        }

        public async Task<(ApplicationGroupItemViewModel appGroup, WebSiteGroupItemViewModel websiteGroup, TagGroupItemViewModel tagGroup)> GetTagsAsync(CancellationToken cancellationToken)
        {
            return await Task.Run(() => GetTags(cancellationToken));
        }

        private async Task<(ApplicationGroupItemViewModel appGroup, WebSiteGroupItemViewModel websiteGroup, TagGroupItemViewModel tagGroup)> GetTags(CancellationToken cancellationToken)
        {
            ApplicationGroupItemViewModel appGroup = new ApplicationGroupItemViewModel();
            WebSiteGroupItemViewModel websiteGroup = new WebSiteGroupItemViewModel();
            TagGroupItemViewModel tagGroup = new TagGroupItemViewModel();

            if (_libraryStore.Status == LibraryStoreStatus.EnabledFullFunctionality ||
                _libraryStore.Status == LibraryStoreStatus.Indeterminate)
            {
                using (var reader = await _libraryStore.Database.Query(BuildSqlString()).ExecuteReaderAsync(cancellationToken))
                {
                    int columnKeywords = reader.GetOrdinal(Library.WindowsSearch.Properties.Keywords);
                    int columnSubRows = reader.GetOrdinal(QueryConstants.HierachicalRows);

                    while (await reader.ReadAsync(cancellationToken))
                    {
                        // A group whose keyword is null is still read, but it produces no item.
                        string tag = "";
                        bool validTag = false;
                        if (!reader.IsDBNull(columnKeywords))
                        {
                            tag = reader.GetString(columnKeywords);
                            validTag = true;
                        }

                        int count = 0;
                        if (!reader.IsDBNull(columnSubRows))
                        {
                            using (var subRowReader = reader.GetData(columnSubRows))
                            {
                                // Only the number of child rows matters; their values are never
                                // read.
                                while (await subRowReader.ReadAsync(cancellationToken))
                                {
                                    ++count;
                                }
                            }
                        }

                        if (validTag)
                        {
                            // FromString splits the stored keyword into a prefix and a bare name.
                            // A prefix other than App, Web or None produces no item.
                            var prefix = TagPrefix.FromString(tag, out string tagName);

                            if (prefix == TagPrefix.App)
                            {
                                appGroup.Children.Add(new ApplicationItemViewModel() { Count = count, Name = tagName });
                            }
                            else if (prefix == TagPrefix.Web)
                            {
                                websiteGroup.Children.Add(new WebSiteItemViewModel() { Count = count, Name = tagName });
                            }
                            else if (prefix == TagPrefix.None)
                            {
                                tagGroup.Children.Add(new TagItemViewModel() { Count = count, Name = tagName });
                            }
                        }
                    }
                }
            }

            return (appGroup, websiteGroup, tagGroup);
        }

        /// <summary>
        /// Uses the same file-type and folder filter as the media-type query, but groups on
        /// SYSTEM.KEYWORDS and selects only the display path.
        /// </summary>
        public string BuildSqlString()
        {
            string fileExtString = WindowsSearchSqlHelper.BuildFileTypeString(FileType.All);
            string locationString = WindowsSearchSqlHelper.BuildDirectoryString(_libraryStore.LibraryDirectory);
            var whereString = WindowsSearchSqlHelper.BuildWhereClause( new[] { fileExtString, locationString } );
            return $"GROUP ON { Library.WindowsSearch.Properties.Keywords} OVER( SELECT {Library.WindowsSearch.Properties.ItemPathDisplay} FROM {QueryConstants.SystemIndex} {whereString} )";
        }

        private readonly ILibraryStore _libraryStore;
    }

}
