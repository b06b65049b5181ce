/*
 * Loads survey questions from a JSON file in a Surveys folder next to the executing assembly. The
 * English section is required and defines the questions. If any question is null or invalid, the
 * whole load returns null, as it also does for a missing file or malformed JSON. The English text
 * is copied into the En fields. The section for the current UI language then replaces question and
 * answer text, and a third section supplies analytics ids and answers. Each of these is applied
 * only when it matches the English list position by position. Finally, the questions are filtered
 * to those shown to trial or to paid users.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using SnagitCommonDotNet.Survey.Model;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace SnagitCommonDotNet.Survey.Utils
{
	public class SurveyLoader : ISurveyLoader
	{
		private const string JsonEnglish = "en";
		private const string JsonUserAnalytics = "revenera";
		private const string SurveysFolder = "Surveys";

		public Model.Survey[] LoadSurveys(string filename, bool trialMode)
		{
			filename = GetFullPath(filename);

			if(string.IsNullOrEmpty(filename) || !File.Exists(filename))
			{
				return null;
			}

			// The two-letter ISO code of the UI culture, such as "de", is used as the key of the
			// localized section.
			return ParseSurveys(File.ReadAllText(filename), CultureInfo.CurrentUICulture.TwoLetterISOLanguageName, trialMode);
		}

		internal static Model.Survey[] ParseSurveys(string content, string language, bool trialMode)
		{
			if(string.IsNullOrEmpty(content) || string.IsNullOrEmpty(language))
			{
				return null;
			}

			try
			{
				var jsonObject = JObject.Parse(content);

				if(jsonObject is null)
				{
					return null;
				}

				var surveys = jsonObject[JsonEnglish]?.ToObject<Model.Survey[]>();

				if(surveys is null)
				{
					return null;
				}

				// One invalid question rejects the whole file rather than being dropped.
				if(surveys.Any(x => x is null || !x.IsValid()))
				{
					return null;
				}

				foreach(var survey in surveys)
				{
					// Copied before merging so the English text survives localization.
					survey.QuestionEn = survey.Question;
					survey.AnswersEn = survey.Answers;
				}

				if(language != JsonEnglish)
				{
					// A missing or mismatched localized section leaves the English text in place.
					var localizedSurveys = jsonObject[language]?.ToObject<Model.Survey[]>();
					MergeLocalizedData(surveys, localizedSurveys);
				}
				var userAnalyticsData = jsonObject[JsonUserAnalytics]?.ToObject<Model.Survey[]>();
				MergeUserAnalyticsData(surveys, userAnalyticsData);
				// For example, with trialMode true, a question with ShowTrialUser false and
				// ShowPaidUser true is dropped.
				return surveys.Where(item => (trialMode && item.ShowTrialUser) || (!trialMode && item.ShowPaidUser)).ToArray();
			}
			catch (JsonReaderException)
			{
				return null;
			}
			catch (JsonSerializationException)
			{
				return null;
			}
		}

		private static void MergeLocalizedData(Model.Survey[] surveyQuestions, Model.Survey[] localizedSurveyQuestions)
		{
			if(!HasEquivalentQuestionFormat(surveyQuestions, localizedSurveyQuestions))
			{
				return;
			}

			for(int index = 0; index < surveyQuestions.Length; ++index)
			{
				surveyQuestions[index].Question = localizedSurveyQuestions[index].Question;
				surveyQuestions[index].Answers = localizedSurveyQuestions[index].Answers;
			}
		}

		private static void MergeUserAnalyticsData(Model.Survey[] surveyQuestions, Model.Survey[] userAnalyticsData)
		{
			if(!HasEquivalentQuestionFormat(surveyQuestions, userAnalyticsData))
			{
				return;
			}

			for(int index = 0; index < surveyQuestions.Length; ++index)
			{
				// The Question text of the analytics section is stored as the question id.
				surveyQuestions[index].UserAnalyticsQuestionId = userAnalyticsData[index].Question;
				surveyQuestions[index].AnswersUserAnalytics = userAnalyticsData[index].Answers;
			}
		}

		private static bool HasEquivalentQuestionFormat(Model.Survey[] questions1, Model.Survey[] questions2)
		{
			// Both lists must have equal length. At each index, the two entries must both be null
			// or share an Id, and their answer arrays must both be null or have equal lengths. For
			// example, three English questions against two localized ones keeps the English text.
			if(questions1 is null || questions2 is null || questions1.Length != questions2.Length)
			{
				return false;
			}

			for(int index = 0; index < questions1.Length; ++index)
			{
				var matchingId = (questions1[index] is null && questions2[index] is null) ||
								 (!(questions1[index] is null) && !(questions2[index] is null) && questions1[index].Id == questions2[index].Id);
				var matchingAnswers = (questions1[index]?.Answers is null && questions2[index]?.Answers is null) ||
									  (questions1[index]?.Answers?.Length == questions2[index]?.Answers?.Length);

				if(!matchingId || !matchingAnswers)
				{
					return false;
				}
			}

			return true;
		}

		private static string GetFullPath(string filename)
		{
			var directory = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);

			// If the path is invalid, GetDirectoryName() will either throw an exception or return an empty string.
			return string.IsNullOrEmpty(directory) ? null : Path.Combine(directory, SurveysFolder, filename);
		}
	}
}
