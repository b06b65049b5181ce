/*
 * Data-contract result holding a file id and a file URI, serialized as fileId and fileUri.
 */
using System.Runtime.Serialization;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    [DataContract]
    public class NewResult
    {
        [DataMember(Name = "fileId")]
        public string FileId { get; set; }

        [DataMember(Name = "fileUri")]
        public string FileUri { get; set; }
    }
}
