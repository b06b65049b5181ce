/*
 * An asset record with its key, the collection it belongs to, its name, content held as a string
 * with a flag for text content, and start and end dates. The DataMember names pair StartDate with
 * Start and EndDate with End.
 */
namespace ObsaDex.CloudServices.Api.Models.AssetService
{
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class Asset
    {
        #region JsonProperties
        [DataMember(Name = "AssetKey")]
        public string AssetKey { get; set; }

        [DataMember(Name = "CollectionName")]
        public string CollectionName { get; set; }

        [DataMember(Name = "Content")]
        public string Content { get; set; }

        [DataMember(Name = "IsTextContent")]
        public bool IsTextContent { get; set; }

        [DataMember(Name = "Name")]
        public string Name { get; set; }

        [DataMember(Name = "Start")]
        public DateTime StartDate { get; set; }

        [DataMember(Name = "End")]
        public DateTime EndDate { get; set; }
        #endregion
    }
}
