/*
 * Declares the async operations on assessments: fetching one, its responses and analytics, CSV
 * exports of details and analytics, and creating, copying, deleting, clearing, reconfiguring and
 * re-owning one.
 */
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public interface IAssessmentApi
    {
        Task<AssessmentModel> GetAssessmentAsync(string assessmentId);

        Task<AssessmentResponses> GetAssessmentResponsesAsync(string assessmentId);

        /// <summary>
        /// The user filter flag defaults to true when a caller omits it.
        /// </summary>
        Task<AnalyticsReportResponse> GetAnalyticsReportAsync(string id, bool includeObsaDexUsersOnly = true);

        Task<string> GetAssessmentDetailsCsvAsync(string id);

        Task<string> GetAssessmentAnalyticsCsvAsync(string id);

        Task<CreateAssessmentResponseModel> CreateAssessmentAsync(CreateAssessmentRequestModel createAssessmentRequestModel);

        /// <summary>
        /// Deletion returns a bool and takes a flag for whether analytics are kept.
        /// </summary>
        Task<bool> DeleteAssessmentAsync(string assessmentId, bool keepAnalytics);

        Task TransferAssessmentOwnershipAsync(string assessmentId, string newOwnerObsaDexId);

        Task<bool> ClearAssessmentDataAsync(string assessmentId);

        Task SetRequireUserIdAsync(string assessmentId, bool requireUserId);

        Task<CopyAssessmentResponseModel> CopyAssessmentAsync(string assessmentId, CopyAssessmentRequestModel copyAssessmentRequestModel);
    }
}
