/*
 * JSON shapes for the profile service's survey and e-mail calls, mapped to camelCase names by
 * Newtonsoft attributes. One type reads a fetched survey with its question-and-answer pairs; the
 * two request bodies are serialized by ProfileApi when storing a survey answer or an e-mail
 * opt-in.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Identity.Product.Services.Impl.ServerAccess.Profile
{
    internal sealed class SurveyControllerResponseModel
    {
        [JsonProperty("surveyId")]
        public string SurveyId { get; set; }

        [JsonProperty("surveyResponses")]
        public List<SurveyAnswerModel> SurveyResponses { get; set; } = new List<SurveyAnswerModel>();
    }

    internal sealed class SurveyAnswerModel
    {
        [JsonProperty("answerText")]
        public string AnswerText { get; set; }

        [JsonProperty("questionText")]
        public string QuestionText { get; set; }
    }

    /// <summary>
    /// Body for storing one answer: a single question with its answer, plus the client, language,
    /// product and platform context.
    /// </summary>
    internal sealed class TrialSurveyRequestModel
    {
        [JsonProperty("questionText")]
        public string QuestionText { get; set; }

        [JsonProperty("answerText")]
        public string AnswerText { get; set; }

        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("product")]
        public string Product { get; set; }

        [JsonProperty("platform")]
        public string Platform { get; set; }
    }

    /// <summary>
    /// The same context fields as the survey request, without a question, for the e-mail opt-in.
    /// </summary>
    internal sealed class TrialEmailRequestModel
    {
        [JsonProperty("clientId")]
        public string ClientId { get; set; }

        [JsonProperty("language")]
        public string Language { get; set; }

        [JsonProperty("product")]
        public string Product { get; set; }

        [JsonProperty("platform")]
        public string Platform { get; set; }
    }
}
