using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// Request Model for Creating an Assessment
    /// </summary>
    public class CreateAssessmentRequestModel
    {
        public string StorageMediaId { get; set; }
        public string Title { get; set; }
        public string Email { get; set; }
        public bool GatherViewersIdentity { get; set; }
        public string ShareUrl { get; set; }
        public string EmbedUrl { get; set; }
    }

    /// <summary>
    /// Response Model for Creating an Assessment
    /// </summary>
    public class CreateAssessmentResponseModel
    {
        public Uri EditUrl { get; set; }
        public Uri ResultsUrl { get; set; }
        public string Id { get; set; }
    }
}
