using System;
using System.Collections.Generic;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// Model for an Assessment
    /// </summary>
    public class AssessmentModel
    {
        public Uri EditUrl { get; set; }
        public Uri ResultsUrl { get; set; }
        public DateTime? CreateDate { get; set; }
        public bool HasBeenPublished { get; set; }
        public string Id { get; set; }
        public string Title { get; set; }
        // key = questionSetId, value = list of questions
        public Dictionary<int, List<AssessmentQuestion>> QuestionSets { get; set; }
        public bool IsGradable { get; set; }
        public bool CanEdit { get; set; }
        public string Email { get; set; }
        public string MediaUrl { get; set; }
        public bool RequireUserId { get; set; }
        public bool SendNightlyEmail { get; set; }
        public bool IsGraded { get; set; }
        public string MediaType { get; set; }
        public bool HasUnpublishedChanges { get; set; }
        public bool IncludeLinkToResultsServiceInEmail { get; set; }
        public string ObsaDexId { get; set; }
        public TimeSpan? Duration { get; set; }

        /// <summary>Default constructor for AssessmentModel.</summary>
        public AssessmentModel() { }

        /// <summary>Constructor for for reducing the number of new properties that have to be set whenever a new response is created.</summary>
        public AssessmentModel(CreateAssessmentResponseModel result)
        {
            Id = result.Id;
            HasBeenPublished = false;
            CreateDate = DateTime.UtcNow;
            EditUrl = result.EditUrl;
            ResultsUrl = result.ResultsUrl;
        }
    }
}
