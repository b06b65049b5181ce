/*
 * Holds a survey question: the localized and English question and answer texts, analytics
 * identifiers, flags for which users see it, and the chosen answer index, where -1 means no answer
 * is selected. IsValid requires a non-empty question and at least one answer.
 */
namespace SnagitCommonDotNet.Survey.Model
{
    public class Survey
    {
        public string Question { get; set; }
        public string QuestionEn { get; set; }
        public string Id { get; set; }
        public string[] Answers { get; set; }
        public string[] AnswersEn { get; set; }
        public string[] AnswersUserAnalytics { get; set; }
        public string UserAnalyticsQuestionId { get; set; }
        public bool ShowTrialUser { get; set; } = true;
        public bool ShowPaidUser { get; set; } = true;
        public int Selected { get; set; } = -1;
        public bool SendToApiServer { get; set; } = true;
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Question)
                   && Answers != null
                   && Answers.Length > 0;
        }

    }
}
