/*
 * Exercises AssessmentApi, SurveyApi and FolderApi against the local services that the shared
 * CloudServices fixture hosts. Each assessment test starts by creating a fresh assessment through
 * CreateAsync and then works only on the returned id. Responses and survey answers are written
 * straight into the fixture's AssessmentService and SurveyService, bypassing the APIs, and then
 * read back through the APIs under test.
 */
using System.Linq;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis;
using ObsaDex.CloudServices.Api.Apis.Assessment;
using ObsaDex.CloudServices.Api.Apis.Presentation;
using ObsaDex.CloudServices.Api.Apis.Survey;
using Xunit;

namespace ObsaDex.CloudServices.Api.Tests
{
    /// <summary>
    /// AssessmentApi, SurveyApi and FolderApi against their stand-ins.
    /// </summary>
    public class AssessmentTests : IClassFixture<CloudServices>
    {
        private readonly CloudServices _services;
        private readonly AssessmentApi _assessments;

        public AssessmentTests(CloudServices services)
        {
            _services = services;
            _assessments = new AssessmentApi(services.TokenProvider, services.BaseUrl, services.Http);
        }

        /// <summary>
        /// Every assessment in this class is created with the same owner email, storage media id
        /// and share URL, so only the title differs. Only the new id is returned.
        /// </summary>
        private async Task<string> CreateAsync(string title)
        {
            var created = await _assessments.CreateAssessmentAsync(new CreateAssessmentRequestModel { Title = title, Email = "owner@example.com", StorageMediaId = "m-1", ShareUrl = "http://127.0.0.1/v/1" });
            return created.Id;
        }

        [Fact]
        public async Task Assessment_CreateGetTransferRequireUserIdAndCopy()
        {
            var id = await CreateAsync("Quiz");

            var created = await _assessments.GetAssessmentAsync(id);
            await _assessments.TransferAssessmentOwnershipAsync(id, "user-9");
            await _assessments.SetRequireUserIdAsync(id, true);
            var changed = await _assessments.GetAssessmentAsync(id);
            // The copy is made after RequireUserId was switched on, so the copied assessment is
            // expected to carry RequireUserId true. The EditUrl in the copy response must match
            // the one a fresh get returns.
            var copy = await _assessments.CopyAssessmentAsync(id, new CopyAssessmentRequestModel { Title = "Quiz 2" });
            var copied = await _assessments.GetAssessmentAsync(copy.Id);

            Assert.Equal("Quiz", created.Title);
            // A new assessment belongs to the fixture's on-behalf-of user, CloudServices.UserId,
            // not to the email given in the request.
            Assert.Equal(CloudServices.UserId, created.ObsaDexId);
            Assert.False(created.RequireUserId);
            Assert.Equal("user-9", changed.ObsaDexId);
            Assert.True(changed.RequireUserId);
            Assert.NotEqual(id, copy.Id);
            Assert.Equal("Quiz 2", copied.Title);
            Assert.True(copied.RequireUserId);
            Assert.Equal(copy.EditUrl, copied.EditUrl);
        }

        [Fact]
        public async Task Assessment_ResponsesAndReportsComeFromTheViewersAnswers()
        {
            var id = await CreateAsync("Graded");
            // Seeds two responses directly into the service: r-1 from user-5 graded 80, and r-2
            // with no user id graded 40.
            _services.Assessments.Respond(id, "r-1", "user-5", "five@example.com", 80);
            _services.Assessments.Respond(id, "r-2", null, "anon@example.com", 40);

            var responses = await _assessments.GetAssessmentResponsesAsync(id);
            var report = await _assessments.GetAnalyticsReportAsync(id);
            var details = await _assessments.GetAssessmentDetailsCsvAsync(id);
            var analytics = await _assessments.GetAssessmentAnalyticsCsvAsync(id);

            Assert.Equal(new[] { "r-1", "r-2" }, responses.GetIdentifiers());
            Assert.Equal(80, responses.GetResponsesByObsaDexId("user-5").Single().Grade);
            Assert.Equal("anon@example.com", responses.GetResponsesByEmail("anon@example.com").Single().Email);
            // The report counts 1 response with an average of 80, so only r-1, the response with a
            // user id, enters it. The anonymous 40 does not.
            Assert.Equal(1, report.ResponseCount);
            Assert.Equal(80, report.AverageGrade);
            // The details CSV must split into three non-empty lines for the two seeded responses.
            Assert.Equal(3, details.Split(new[] { '\n' }, System.StringSplitOptions.RemoveEmptyEntries).Length);
            // "2,60" matches a count of 2 and a mean of (80 + 40) / 2 = 60, so the analytics CSV
            // includes both responses, unlike the report above.
            Assert.Contains("2,60", analytics);

            // Clearing returns true, and afterwards the response list comes back empty.
            Assert.True(await _assessments.ClearAssessmentDataAsync(id));
            Assert.Empty((await _assessments.GetAssessmentResponsesAsync(id)).GetIdentifiers());
        }

        [Fact]
        public async Task Assessment_DeleteThenNotFound()
        {
            var id = await CreateAsync("Gone");

            Assert.True(await _assessments.DeleteAssessmentAsync(id, true));

            // A second delete returns false instead of throwing. Responses for the deleted id come
            // back empty, but a direct get throws AssessmentNotFoundException.
            Assert.False(await _assessments.DeleteAssessmentAsync(id, true));
            Assert.Empty((await _assessments.GetAssessmentResponsesAsync(id)).GetIdentifiers());
            await Assert.ThrowsAsync<AssessmentNotFoundException>(() => _assessments.GetAssessmentAsync(id));
        }

        [Fact]
        public async Task Survey_ReturnsTheUsersAnswersForTheProduct()
        {
            // The same survey and user answer under two products. Only the answer given under
            // "Capture" should come back for that product.
            _services.Surveys.Answer("s-1", "user-3", "Capture", "Useful?", "Yes");
            _services.Surveys.Answer("s-1", "user-3", "Other", "Useful?", "No");
            var api = new SurveyApi(_services.TokenProvider, new ApiConfig(_services.BaseUrl), _services.Http);

            var responses = await api.GetSurveyResponsesAsync("Capture", "user-3", "s-1");
            // An unknown survey id returns a result that echoes the id with no responses, rather
            // than throwing.
            var unknown = await api.GetSurveyResponsesAsync("Capture", "user-3", "s-unknown");

            Assert.Equal("s-1", responses.SurveyId);
            Assert.Equal("Yes", responses.SurveyResponses.Single().AnswerText);
            Assert.Equal("s-unknown", unknown.SurveyId);
            Assert.Empty(unknown.SurveyResponses);
        }

        [Fact]
        public async Task Folder_RootAndNestedFolders()
        {
            // SurveyApi and FolderApi take the base URL wrapped in an ApiConfig, where
            // AssessmentApi takes the plain string.
            var api = new FolderApi(_services.TokenProvider, new ApiConfig(_services.BaseUrl), _services.Http);

            var root = await api.GetRootFolderAsync("user-4");
            var top = await api.CreateFolderAsync("user-4", "Lessons");
            var nested = await api.CreateFolderAsync("user-4", "Week 1", top.Hash);

            // Asking for the root folder again returns the same hash. Creating a folder under a
            // parent hash the service does not know throws EntityNotFoundException.
            Assert.Equal(root.Hash, (await api.GetRootFolderAsync("user-4")).Hash);
            Assert.Equal("Lessons", top.Name);
            Assert.Equal("Week 1", nested.Name);
            await Assert.ThrowsAsync<EntityNotFoundException>(() => api.CreateFolderAsync("user-4", "Lost", "nohash"));
        }
    }
}
