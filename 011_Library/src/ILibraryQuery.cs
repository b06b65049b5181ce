/*
 * Declares the library's query side: the database turns SQL into a DbCommand, search criteria give
 * SQL through GetWhereSql, and the queries return view models for the library items, media types,
 * tags and tag icons, each cancellable by a token.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data.Common;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Media.Imaging;
using Library.UI;

namespace Library
{
    /// <summary>
    /// The search index: a command for the SQL the queries build.
    /// </summary>
    public interface IDatabase
    {
        DbCommand Query(string sql);
    }

    public interface ISearchCriteria
    {
        string GetWhereSql();
    }

    /// <summary>
    /// Criteria that also carry the file types they select.
    /// </summary>
    public interface IMediaTypeSearchCriteria : ISearchCriteria
    {
        FileType[] FileTypes { get; }
    }

    public interface ILibraryQuery
    {
        Task<bool> GetLibraryHasRecordsAsync(string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, bool isInterop);
        Task<LibraryItemViewModelCollection> GetLibraryAsync(string searchKeywords, ISearchCriteria searchCriteria, CancellationToken cancellationToken, bool isInterop);
    }

    public interface IMediaTypeQuery
    {
        /// <summary>
        /// One call yields the all, image and video items and the year children together as a
        /// tuple.
        /// </summary>
        Task<(AllFileTypeItemViewModel allItem, ImageFileTypeItemViewModel imageItem, VideoFileTypeItemViewModel videoItem, IList<YearItemViewModel> children)> GetTypesAsync(CancellationToken cancellationToken);
    }

    public interface ITagsQuery
    {
        /// <summary>
        /// One call yields the application, website and tag groups together.
        /// </summary>
        Task<(ApplicationGroupItemViewModel appGroup, WebSiteGroupItemViewModel websiteGroup, TagGroupItemViewModel tagGroup)> GetTagsAsync(CancellationToken cancellationToken);
    }

    public interface ITagIconCache
    {
        Task CacheTagsAsync(ObservableCollection<CategoryItemViewModel> items, CancellationToken cancellationToken);
        /// <summary>
        /// Looks up an icon by the tag's prefix and text.
        /// </summary>
        BitmapSource GetIconForTag(TagPrefix tagPrefix, string tag);
    }
}
