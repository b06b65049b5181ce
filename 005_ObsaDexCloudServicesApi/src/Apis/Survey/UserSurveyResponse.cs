/*
 * Plain data carriers for survey results: a survey id with its list of answers, where each answer
 * holds question and answer text plus the user, product, platform, download and marketing opt-in
 * details.
 */
using System;
using System.Collections.Generic;

namespace ObsaDex.CloudServices.Api.Apis.Survey
{
    public class UserSurveyResponse
    {
        public string AnswerText { get; set; }
        public string QuestionText { get; set; }

        public string ClientId { get; set; }
        public string ObsaDexId { get; set; }
        public string Email { get; set; }

        public string Language { get; set; }
        public string Platform { get; set; }
        public string Product { get; set; }

        public DateTime DownloadDate { get; set; }
        public string DownloadSource { get; set; }
        public bool IsUserOptedInForEmailMarketing { get; set; }
    }

    public class UserSurveyResponses
    {
        public string SurveyId { get; set; }
        /// <summary>
        /// SurveyApi sets this to an empty list on a not-found reply.
        /// </summary>
        public List<UserSurveyResponse> SurveyResponses { get; set; }
    }
}
