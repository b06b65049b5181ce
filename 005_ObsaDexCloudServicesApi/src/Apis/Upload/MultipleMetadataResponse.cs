/*
 * One batch result: a metadata response paired with its per-item status.
 */
namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class MultipleMetadataResponse
    {
        public MetadataResponse Result { get; set; }
        public BatchItemResultStatusEnum StatusCode { get; set; }
    }
}
