/*
 * Data contract for a file's service record, where each DataMember names the JSON key its property
 * maps to. It links the file id and owner id to the content and source URIs, a completion flag and
 * the chunks uploaded so far.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [DataContract]
    public class FileMetadata
    {
        /// <summary>
        /// The name of the file.
        /// </summary>
        [DataMember(Name = "fileName")]
        public string FileName { get; set; }

        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "isComplete")]
        public bool IsComplete { get; set; }

        [DataMember(Name = "contentUri")]
        public Uri ContentUri { get; set; }

        [DataMember(Name = "sourceUri")]
        public Uri SourceUri { get; set; }

        /// <summary>
        /// One ChunkMetadata entry per chunk already received; the list is null until something
        /// assigns it.
        /// </summary>
        [DataMember(Name = "uploadedChunks")]
        public List<ChunkMetadata> UploadedChunks { get; set; }

        [DataMember(Name = "ownerObsaDexId")]
        public string OwnerObsaDexId { get; set; }
    }
}
