/*
 * Posts a survey answer asynchronously, optionally opting into email marketing, and checks whether
 * a survey is answered.
 */
using System.Threading.Tasks;
using SnagitCommonDotNet.Survey.Model;

namespace SnagitCommonDotNet.Survey.Utils
{
	public interface IWebApi
	{
		Task<bool> PostAnswer(string surveyId, string questionText, string answerText, bool optUserIntoEmailMarketing = false);
		bool IsQuestionAnswered(string surveyId);
	}
}
