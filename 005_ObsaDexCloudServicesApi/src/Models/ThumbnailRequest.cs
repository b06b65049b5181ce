/*
 * A request for thumbnails of a file: FileId names the file, SourceFileId names an optional second
 * file, and Thumbnails lists each wanted image.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    using System.Collections.Generic;

    public class ThumbnailRequest
    {
        #region Properties
        public string FileId { get; set; }

        public string SourceFileId { get; set; }

        public List<ThumbnailRequestInfo> Thumbnails { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// Passes null for SourceFileId, for callers that have no separate source file.
        /// </summary>
        public ThumbnailRequest(string fileId, List<ThumbnailRequestInfo> thumbnails)
            : this(fileId, null, thumbnails)
        {
        }

        public ThumbnailRequest(string fileId, string sourceFileId, List<ThumbnailRequestInfo> thumbnails)
        {
            FileId = fileId;
            SourceFileId = sourceFileId;
            Thumbnails = thumbnails;
        }
        #endregion
    }
}
