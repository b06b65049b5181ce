/*
 * Carries the body of a copy request and the fields read back from its reply;
 * GatherViewersIdentity is nullable, so a copy request may leave it unset.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class CopyAssessmentRequestModel
    {
        public string StorageMediaId { get; set; }
        public string ShareUrl { get; set; }
        public string EmbedUrl { get; set; }
        public string Title { get; set; }
        public bool? GatherViewersIdentity { get; set; }
    }

    public class CopyAssessmentResponseModel
    {
        public Uri EditUrl { get; set; }
        public Uri ResultsUrl { get; set; }
        public string Id { get; set; }
    }
}
