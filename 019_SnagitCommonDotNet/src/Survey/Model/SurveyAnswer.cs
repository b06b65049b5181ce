/*
 * Records one survey response as it is stored and synced. It is built from a Survey, copies the
 * English question and answer texts and the analytics identifiers, and carries the save state that
 * SurveyPersistence moves forward. When JSON has no SaveState property, deserialization fills in
 * Undefined.
 */
using System.ComponentModel;
using Newtonsoft.Json;

namespace SnagitCommonDotNet.Survey.Model
{
    public class SurveyAnswer
    {
        public SurveyAnswer() { }

        public SurveyAnswer(Survey survey, bool isSkipped = false, bool isTrialMode = false, AnswerSaveState saveState = AnswerSaveState.Undefined)
        {
            // An invalid survey gives an answer with every property left at its default, including
            // SaveState Undefined and IsSkipped false.
            if (!survey.IsValid()) return;

            SurveyId = survey.Id;
            QuestionText = survey.QuestionEn;
            UserAnalyticsQuestionId = survey.UserAnalyticsQuestionId;
            // Answer texts are taken only for a real selection that was not skipped. For example,
            // Selected 2 takes AnswersEn[2] and AnswersUserAnalytics[2]; a missing array leaves
            // that text null.
            if (!isSkipped && (survey.Selected > -1))
            {
                AnswerText = survey.AnswersEn?[survey.Selected];
                UserAnalyticsAnswerText = survey.AnswersUserAnalytics?[survey.Selected];
            }

            SendToApiServer = survey.SendToApiServer;
            SaveState = saveState;
            IsSkipped = isSkipped;
            IsTrialMode = isTrialMode;
        }

        public string SurveyId { get; set; }
        public string QuestionText { get; set; }
        public string AnswerText { get; set; }
        public string UserAnalyticsQuestionId { get; set; }
        public string UserAnalyticsAnswerText { get; set; }
        public bool SendToApiServer { get; set; }
        public bool IsSkipped { get; set; }
        public bool IsTrialMode { get; set; }

        [DefaultValue(AnswerSaveState.Undefined)]
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Populate)]
        public AnswerSaveState SaveState { get; set; }
    }
}
