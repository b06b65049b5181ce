/*
 * Saves a survey answer in stages and keeps its progress as a save state in local settings. The
 * stages go from Undefined to SavedLocally, then through user analytics, then to the web API,
 * ending at Complete. Each SaveAnswer call starts from the state stored for that survey id, so a
 * later call, such as one from SyncToRemote, picks up where an earlier failure stopped. Skipped
 * answers stop after the local save, and answers with SendToApiServer false become Complete after
 * the analytics step.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SnagitCommonDotNet.Survey.Model;
using SnagitCommonDotNet.Trackerbird;

namespace SnagitCommonDotNet.Survey.Utils
{
    public class SurveyPersistence : ISurveyPersistence
    {
        private readonly IUserAnalytics _userAnalytics;
        private readonly ILocalSettings _localSettings;
        private readonly IWebApi _webApi;

        public SurveyPersistence(ILocalSettings localSettings, IUserAnalytics userAnalytics, IWebApi webApi)
        {
            _localSettings = localSettings;
            _userAnalytics = userAnalytics;
            _webApi = webApi;
        }

        public virtual async Task<AnswerSaveState> SaveAnswer(SurveyAnswer answer)
        {
            // The stored state overrides whatever the caller put on the answer, so each stage
            // decision follows local settings.
            var localSaveState = _localSettings.GetSaveState(answer.SurveyId);
            answer.SaveState = localSaveState;
            if (answer.SaveState == AnswerSaveState.Complete)
            {
                // SaveState is Complete. No save actions needed.
                return answer.SaveState;
            }

            // Only an answer with no stored state is written locally; if that write fails, the
            // method returns Undefined.
            if (answer.SaveState == AnswerSaveState.Undefined && !SaveLocally(answer))
            {
                // Attempt to save answer. If failed to save, exit
                return answer.SaveState;
            }

            if (answer.IsSkipped)
            {
                // Skipped surveys are not saved anywhere else
                return answer.SaveState;
            }

            // Example: from SavedLocally, with SendToApiServer true the state moves to
            // SavedToUserAnalytics and goes on to the web API step. With SendToApiServer false it
            // becomes Complete, and the step below is skipped.
            if (answer.SaveState == AnswerSaveState.SavedLocally && !SaveToUserAnalytics(answer))
            {
                // Attempt to save answer to User Analytics. If failed, exit
                return answer.SaveState;
            }

            if (answer.SaveState == AnswerSaveState.SavedToUserAnalytics)
            {
                // Attempt to save answer to Web API
                // NOTE: Web API saving will return true if the survey was already answered
                var webApiSaveComplete = await SaveToWebApi(answer);
            }

            return answer.SaveState;
        }

        public bool SyncToRemote()
        {
            // Null entries and skipped answers are left out. A null answer list returns false,
            // while an empty list still returns true.
            var savedLocally = _localSettings.GetAnswers()?
                .Where(x => x != null && !x.IsSkipped);

            if (savedLocally == null)
            {
                // No answers to sync
                return false;
            }

            // The answers are saved one after another but not awaited here, so the web API posts
            // may still be running after this method returns. Each save starts from the answer's
            // stored state.
            SyncAnswersInOrder(savedLocally.ToList());

            return true;
        }

        private async Task SyncAnswersInOrder(List<SurveyAnswer> answers)
        {
            foreach (var answer in answers)
            {
                await SaveAnswer(answer);
            }
        }

        private bool SaveLocally(SurveyAnswer answer)
        {
            const AnswerSaveState newState = AnswerSaveState.SavedLocally;
            if (_localSettings.SaveAnswer(answer))
            {
                answer.SaveState = newState;
                return true;
            }

            return false;
        }

        private bool SaveToUserAnalytics(SurveyAnswer answer)
        {
            // The target state depends on whether the web API step still has to run afterwards.
            var newState = answer.SendToApiServer ? AnswerSaveState.SavedToUserAnalytics : AnswerSaveState.Complete;

            // If local settings already hold the target state, the answer is not tracked again.
            if (_localSettings.GetSaveState(answer.SurveyId) == newState)
            {
                return true;
            }

            // Success needs both the analytics call and the local state write; the answer's
            // in-memory state moves forward even when the local write then fails.
            if (_userAnalytics.TrackAnswer(answer.UserAnalyticsQuestionId, answer.UserAnalyticsAnswerText))
            {
                answer.SaveState = newState;
                return _localSettings.SetSaveState(answer, newState);
            }

            return false;
        }

        private async Task<bool> SaveToWebApi(SurveyAnswer answer)
        {
            if (_localSettings.GetSaveState(answer.SurveyId) == AnswerSaveState.Complete)
            {
                return true;
            }

            // If already answered, consider the save complete
            if (_webApi.IsQuestionAnswered(answer.SurveyId))
            {
                answer.SaveState = AnswerSaveState.Complete;
                return _localSettings.SetSaveState(answer, AnswerSaveState.Complete);
            }

            if (await _webApi.PostAnswer(answer.SurveyId, answer.QuestionText, answer.AnswerText, answer.IsTrialMode))
            {
                answer.SaveState = AnswerSaveState.Complete;
                return _localSettings.SetSaveState(answer, AnswerSaveState.Complete);
            }

            return false;
        }

        public bool Clear()
        {
            return _localSettings.Clear();
        }

        public bool IsQuestionAnswered(string surveyId)
        {
            var saveState = _localSettings.GetSaveState(surveyId);
            if (saveState != AnswerSaveState.Undefined)
            {
                return true;
            }

            // Any stored state, including that of a skipped answer saved locally, counts as
            // answered; only an Undefined state falls through to the web API check.
            return _webApi.IsQuestionAnswered(surveyId);
        }

        public bool IsQuestionSkipped(string surveyId)
        {
            // Uses the first stored answer with this id; no stored answers or no match gives
            // false.
            return _localSettings.GetAnswers()?
                       .Where(x => x.SurveyId == surveyId)
                       .FirstOrDefault()?.IsSkipped ?? default;
        }
    }
}
