/*
 * Runs the library, media-type and tag queries that FakeStore creates over the files of a fresh
 * LibraryFolder, and checks the SQL produced by the search criteria. xUnit makes a new instance
 * for each test and disposes it afterwards, so each test gets its own folder, which is then
 * deleted. Results are compared by file name sorted ordinally, so the order the query returns does
 * not matter. Changing the store's Status partway through a test makes every query created after
 * that point run under the new status.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Library.UI;
using Library.WindowsSearch;
using Xunit;

namespace Library.Tests
{
    public class QueryTests : IDisposable
    {
        private readonly LibraryFolder _folder = new LibraryFolder();
        private readonly FakeStore _store = new FakeStore();

        public QueryTests()
        {
            _store.LibraryDirectory = _folder.Path;
        }

        public void Dispose() => _folder.Dispose();

        /// <summary>
        /// Each call creates a new query from the store, so any Status change made earlier in the
        /// test applies.
        /// </summary>
        private Task<LibraryItemViewModelCollection> Items(string keywords, ISearchCriteria criteria) =>
            _store.CreateLibraryQuery().GetLibraryAsync(keywords, criteria, CancellationToken.None, true);

        /// <summary>
        /// The ordinal sort puts capitals before lower case, so Diagram.snagx and Screen shot.png
        /// come before clip.mp4.
        /// </summary>
        private static string[] Names(LibraryItemViewModelCollection items) =>
            items.InteropList.Select(item => Path.GetFileName(item.FilePath)).OrderBy(name => name, StringComparer.Ordinal).ToArray();

        [Fact]
        public async Task Items_ListTheLibraryFilesWithTheirPropertiesAndMatchKeywords()
        {
            var items = await Items("", new MediaTypeSearchCriteria(FileType.All));

            Assert.Equal(new[] { "Diagram.snagx", "Screen shot.png", "clip.mp4" }, Names(items));
            LibraryItemInterop clip = items.InteropList.Single(item => item.FilePath == _folder.File("clip.mp4"));
            // DateCreated is compared as a UTC file time, which is the MP4 header's time converted
            // with ToFileTimeUtc.
            Assert.Equal(LibraryFolder.Encoded.ToFileTimeUtc(), clip.DateCreated);
            Assert.Equal(5000, clip.VideoDuration);
            Assert.Equal(1280, clip.Width);
            Assert.Equal(720, clip.Height);
            Assert.Equal(new FileInfo(_folder.File("clip.mp4")).Length, clip.Size);

            // "scr" finds the PNG by its name and "hol" by its holiday keyword; null criteria
            // still return results, and the MP4 criteria keep only the video.
            Assert.Equal(new[] { "Screen shot.png" }, Names(await Items("scr", new MediaTypeSearchCriteria(FileType.All))));
            Assert.Equal(new[] { "Screen shot.png" }, Names(await Items("hol", null)));
            Assert.Equal(new[] { "clip.mp4" }, Names(await Items("", new MediaTypeSearchCriteria(FileType.MP4))));
            // Diagram.snagx makes the SNAGX check true; no JPG exists in the folder.
            Assert.True(await _store.CreateLibraryQuery().GetLibraryHasRecordsAsync("", new MediaTypeSearchCriteria(FileType.SNAGX), CancellationToken.None, true));
            Assert.False(await _store.CreateLibraryQuery().GetLibraryHasRecordsAsync("", new MediaTypeSearchCriteria(FileType.JPG), CancellationToken.None, true));
        }

        [Fact]
        public async Task Items_WithoutFullIndex_ScanTheFolderOnceForMediaTypes()
        {
            // Indeterminate status still lists all three media files.
            _store.Status = LibraryStoreStatus.Indeterminate;
            Assert.Equal(3, (await Items("", new MediaTypeSearchCriteria(FileType.All))).InteropList.Count);

            // Under DisabledFallback, name search still works, but the frame size is reported as
            // -1 and date criteria find nothing.
            _store.Status = LibraryStoreStatus.DisabledFallback;
            var scanned = await Items("scr", new MediaTypeSearchCriteria(FileType.All));
            Assert.Equal(new[] { "Screen shot.png" }, Names(scanned));
            Assert.Equal(-1, scanned.InteropList[0].Width);
            Assert.Empty((await Items("", new DateSearchCriteria(2020))).InteropList);
        }

        [Fact]
        public async Task TypesAndDates_CountEachTypeAndBuildTheDateTree()
        {
            // The three files split into two images, the PNG and the SNAGX, and one video.
            var types = await _store.CreateMediaTypeQuery().GetTypesAsync(CancellationToken.None);

            Assert.Equal(3, types.allItem.Count);
            Assert.Equal(2, types.imageItem.Count);
            Assert.Equal(1, types.videoItem.Count);
            // Year and day IDs are built in local time, so the expected IDs use Encoded in local
            // time; on a machine far from UTC, the local day can differ from the UTC one.
            DateTime encoded = LibraryFolder.Encoded.ToLocalTime();
            YearItemViewModel year = types.children.Single(y => y.ID == $"Date:{encoded.Year}");
            Assert.Equal(types.children.Last(), year);
            // Only the video has an encoded date, so year, month and day each have a single child.
            CategoryItemViewModel day = year.Children.Single().Children.Single();
            Assert.Equal($"Date:{encoded.Year}:{encoded.Month}:{encoded.Day}", day.ID);
            Assert.Equal(1, day.Count);
            Assert.Equal(new[] { "clip.mp4" }, Names(await Items("", year.SearchCriteria)));
            Assert.Equal(new[] { "clip.mp4" }, Names(await Items("", day.SearchCriteria)));

            // With indexing unavailable, the type query returns zero counts and no date tree.
            _store.Status = LibraryStoreStatus.IndexingUnavailable;
            types = await _store.CreateMediaTypeQuery().GetTypesAsync(CancellationToken.None);
            Assert.Equal(0, types.allItem.Count);
            Assert.Empty(types.children);
        }

        [Fact]
        public async Task Tags_GroupKeywordsByPrefixAndSelectTheirItems()
        {
            var tags = new Dictionary<string, (TagPrefix prefix, int count)>();
            // Reads the tag query's raw rows: each row has a keyword in SYSTEM.KEYWORDS and a
            // nested reader under Chapter with one row per file carrying it. Rows with a null
            // keyword are skipped.
            using (DbDataReader reader = await _store.Database.Query(new TagsQuery(_store).BuildSqlString()).ExecuteReaderAsync())
            {
                while (await reader.ReadAsync())
                {
                    if (reader.IsDBNull(reader.GetOrdinal("SYSTEM.KEYWORDS"))) continue;
                    int count = 0;
                    using (DbDataReader files = reader.GetData(reader.GetOrdinal("Chapter")))
                    {
                        while (await files.ReadAsync()) count++;
                    }
                    // FromString splits "App: Paint" into the App prefix and the name Paint; a
                    // keyword without a known prefix gives TagPrefix.None and the whole keyword as
                    // the name.
                    TagPrefix prefix = TagPrefix.FromString(reader.GetString(reader.GetOrdinal("SYSTEM.KEYWORDS")), out string name);
                    tags[name] = (prefix, count);
                }
            }

            // Paint counts two because both the PNG and the SNAGX carry that keyword.
            Assert.Equal((TagPrefix.App, 2), tags["Paint"]);
            Assert.Equal((TagPrefix.Web, 1), tags["example.com"]);
            Assert.Equal((TagPrefix.None, 1), tags["holiday"]);
            Assert.Equal(new[] { "Diagram.snagx", "Screen shot.png" }, Names(await Items("", new TagSearchCriteria(TagPrefix.App, "Paint"))));
        }

        [Fact]
        public void Criteria_BuildTheWhereSql()
        {
            // Extensions are joined with OR inside one pair of parentheses, in the order given.
            Assert.Equal("(SYSTEM.FILEEXTENSION = '.mp4' OR SYSTEM.FILEEXTENSION = '.png')",
                new MediaTypeSearchCriteria(FileType.MP4, FileType.PNG).GetWhereSql());
            // The tag is matched as "Prefix: name": the single quote is doubled and # is wrapped
            // in brackets, as the expected SQL shows.
            Assert.Equal("SYSTEM.KEYWORDS = SOME ARRAY['Web: it''s [#]1']", new TagSearchCriteria(TagPrefix.Web, "it's #1").GetWhereSql());

            // The month's lower bound is local midnight on its first day, written as UTC text, so
            // the expected string depends on the machine's time zone.
            string from = new DateTime(2020, 3, 1, 0, 0, 0, DateTimeKind.Local).ToUniversalTime().ToString("yyyy/MM/dd HH:mm:ss");
            string sql = new DateSearchCriteria(2020, 3).GetWhereSql();
            Assert.StartsWith($"((( SYSTEM.MEDIA.DATEENCODED >= '{from}'", sql);
            // Date criteria also restrict results to video extensions, beginning with .mp4.
            Assert.Contains(")) AND (SYSTEM.FILEEXTENSION = '.mp4' OR ", sql);
        }
    }
}
