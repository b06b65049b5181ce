/*
 * Describes one stored item: its id, readiness, upload time, view count, content and source URLs,
 * plus its metadata entries and thumbnails.
 */
using System;
using System.Collections.Generic;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class MetadataResponse
    {
        /// <summary>
        /// Both lists start empty rather than null, though their setters can still replace them.
        /// </summary>
        public MetadataResponse()
        {
            Metadata = new List<MetadataEntry>();
            Thumbnails = new List<Thumbnail>();
        }

        public List<MetadataEntry> Metadata { get; set; }

        public List<Thumbnail> Thumbnails { get; set; }

        public string Id { get; set; }

        public bool IsReady { get; set; }

        public DateTime UploadDateTime { get; set; }

        public long ViewCount { get; set; }

        public Uri ContentUrl { get; set; }

        public Uri SourceUrl { get; set; }
    }
}
