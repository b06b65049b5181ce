/*
 * Tracks one answer text against a question id, returning a bool.
 */
namespace SnagitCommonDotNet.Survey.Utils
{
	public interface IUserAnalytics
	{
		bool TrackAnswer(string userAnalyticsQuestionId, string userAnalyticsAnswerText);
	}
}
