/*
 * Request body for creating an asset, in which the dates are sent as month/day/year text.
 */
namespace ObsaDex.CloudServices.Api.Models.AssetService
{
    using System;
    using System.Globalization;
    using Newtonsoft.Json;

    public class CreateAssetRequest
    {
        #region JsonProperties
        public string CollectionName { get; set; }

        public string Name { get; set; }

        public bool IsTextContent { get; set; }

        /// <summary>
        /// The getter formats StartDate using the invariant culture's date separator, and the setter
        /// uses DateTime.Parse under the invariant culture, so text that culture can't read throws
        /// FormatException.
        /// </summary>
        public string Start
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", StartDate); }
            set { StartDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
        }

        public string End
        {
            get { return string.Format(CultureInfo.InvariantCulture, "{0:MM/dd/yyyy}", EndDate); }
            set { EndDate = DateTime.Parse(value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// JsonIgnore keeps both DateTime properties out of the JSON, so only the Start and End
        /// strings are serialized.
        /// </summary>
        [JsonIgnore]
        public DateTime StartDate { get; set; }

        [JsonIgnore]
        public DateTime EndDate { get; set; }

        public string Content { get; set; }
        #endregion
    }
}
