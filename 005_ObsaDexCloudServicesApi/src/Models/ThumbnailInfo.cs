/*
 * A thumbnail given as an integer offset plus a rect list of integers; the lowercase property
 * names carry through as the serialized key names.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    using System.Collections.Generic;

    public class ThumbnailInfo
    {
        #region JsonProperty

        /// <summary>
        /// All parameters in camelCase to match class from AzureBlobServices (IThumbnailData)
        /// </summary>
        // ReSharper disable InconsistentNaming

        public int offset { get; set; }

        public List<int> rect { get; set; }

        #endregion
        // ReSharper restore InconsistentNaming
    }
}
