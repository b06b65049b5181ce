using System.Threading.Tasks;
using SnagitCommonDotNet.Survey.Model;

namespace SnagitCommonDotNet.Survey.Utils
{
	/// <summary>
	/// Resposible for persisting survey save states to the local settings file.
	/// </summary>
	public interface ISurveyPersistence
	{
		/// <summary>
		/// Resolves to the save stage the answer reached.
		/// </summary>
		Task<AnswerSaveState> SaveAnswer(SurveyAnswer answer);
		/// <summary>
		/// Returns a flag telling whether the remote sync succeeded.
		/// </summary>
		bool SyncToRemote();
		bool Clear();
		bool IsQuestionAnswered(string surveyId);
		bool IsQuestionSkipped(string surveyId);
	}
}
