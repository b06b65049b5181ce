using System.Collections.Generic;
using SnagitCommonDotNet.Survey.Model;

namespace SnagitCommonDotNet.Survey.Utils
{
	/// <summary>
	/// Provides an API for get/set access to the survey local settings file.
	/// </summary>
	public interface ILocalSettings
	{
		List<SurveyAnswer> GetAnswers();
		/// <summary>
		/// Returns a flag telling whether the answer was written to the settings file.
		/// </summary>
		bool SaveAnswer(SurveyAnswer answer);
		/// <summary>
		/// The state is looked up by survey id.
		/// </summary>
		AnswerSaveState GetSaveState(string surveyId);
		/// <summary>
		/// The state is set through the answer object, while GetSaveState reads it back by survey
		/// id.
		/// </summary>
		bool SetSaveState(SurveyAnswer answer, AnswerSaveState saveState);
		bool Clear();
	}
}
