/*
 * One chunk of an upload: its position in the file and its length. Sent in the complete request and
 * read back from the service's missing and uploaded chunk lists.
 */
namespace ObsaDex.CloudServices.Api.Models
{
    using System.Runtime.Serialization;

    [DataContract]
    public class ChunkMetadata
    {
        [DataMember(Name = "index")]
        public long Index { get; set; }

        [DataMember(Name = "sizeInBytes")]
        public int SizeInBytes { get; set; }
    }
}
