using System.Threading.Tasks;
using Identity.Product.Services.Model;
using SnagitCommonDotNet.IdentityIntegration;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Survey.Utils
{
    public class WebApi : IWebApi
    {
        /// <summary>
        /// Decides whether the survey question has already been answered in identity
        /// </summary>
        public bool IsQuestionAnswered(string surveyId)
        {
            var identity = Dependency.DependencyContainer?.Resolve<IIdentityModel>();

            if (identity?.UserData?.Survey?.SurveyResponses == null)
            {
                return false;
            }

            // An empty response list means nothing has been answered.
            if (identity.UserData.Survey.SurveyResponses.Count > 0)
            {
                return !string.IsNullOrEmpty(identity.UserData.Survey.SurveyResponses[0]?.AnswerText);
            }

            return false;
        }

        /// <summary>
        /// Post the survey answer to identity.
        /// </summary>
        /// <returns>true if Identity upload was successful</returns>
        public async Task<bool> PostAnswer(string surveyId, string questionText, string answerText,
            bool optUserIntoEmailMarketing = false)
        {
            // Snagit and SnagitEditor should only have a single response. If that changes, please make design changes here.
            return await SendSurveyAsync(surveyId, questionText, answerText);
        }

        /// <summary>
        /// Make request to upload survey response to identity
        /// </summary>
        private static async Task<bool> SendSurveyAsync(string surveyId, string questionText, string answerText)
        {
            // With no resolved identity or no response list, the post fails and nothing is
            // changed.
            var identity = Dependency.DependencyContainer?.Resolve<IIdentityModel>();

            if (identity?.UserData?.Survey?.SurveyResponses == null)
            {
                return false;
            }

            // Snagit and SnagitEditor should only have a single response. If that changes, please make design changes here.
            if (identity.UserData.Survey.SurveyResponses.Count == 0)
            {
                identity.UserData.Survey.SurveyResponses.Add(new SurveyResponse
                {
                    QuestionText = questionText,
                    AnswerText = answerText,
                });
            }
            else
            {
                identity.UserData.Survey.SurveyResponses[0] = new SurveyResponse
                {
                    QuestionText = questionText,
                    AnswerText = answerText,
                };
            }

            // An existing survey name is kept. The id is used only to fill a blank name.
            if (string.IsNullOrEmpty(identity.UserData.Survey.Name))
            {
                identity.UserData.Survey.Name = surveyId;
            }

            var identityService = Dependency.DependencyContainer?.Resolve<IIdentityService>();
            // A missing identity service is treated as a failed send.
            bool success = await (identityService?.SendSurveyAsync() ?? Task.Run(() => false));
            // If the send fails, the in-memory survey is reset so no unsent answer looks answered
            // in IsQuestionAnswered.
            if (!success)
            {
                identity.UserData.Survey.Name = string.Empty;
                identity.UserData.Survey.SurveyResponses.Clear();
            }

            return success;
        }
    }
}
