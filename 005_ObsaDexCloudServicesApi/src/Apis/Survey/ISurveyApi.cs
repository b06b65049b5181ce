/*
 * Declares fetching one user's responses to a survey of a product.
 */
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.Api.Apis.Survey
{
	public interface ISurveyApi
	{
		Task<UserSurveyResponses> GetSurveyResponsesAsync(string product, string obsaDexId, string surveyId);
	}
}
