/*
 * A plain bag of descriptive media fields: title, description, tags, a recording date kept as
 * text, thumbnails and the ids VideoId, XmpId, PosterId and SpriteId. Latitude and Longitude are
 * nullable, so missing coordinates stay null.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    using System.Collections.Generic;

    public class MediaInfo
    {
        public List<ThumbnailInfo> Thumbnails { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public float? Latitude { get; set; }

        public float? Longitude { get; set; }

        public bool IsReview { get; set; }

        public string DateRecorded { get; set; }

        public string[] Tags { get; set; }

        public string VideoId { get; set; }

        public string XmpId { get; set; }

        public string PosterId { get; set; }

        public string SpriteId { get; set; }
    }
}
