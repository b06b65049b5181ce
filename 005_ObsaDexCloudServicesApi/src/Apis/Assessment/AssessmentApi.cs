/*
 * Wraps the assessment endpoints of a versioned REST service. Each public method builds a URL
 * under the /api/v2/ base fixed at construction, sends one request through the HttpClient
 * extension ExecuteRequestAsync with the shared access token provider, and returns the
 * deserialized body. Every method catches HttpOperationException and turns its status code into an
 * exception: AssessmentNotFoundException for 404, UnauthorizedException for 401,
 * AssessmentApiException for anything else. Two methods treat a 404 as a normal result instead:
 * the responses lookup returns an empty set and the delete returns false. The token provider, base
 * URL and client are shared by all calls, and the optional AssessmentMultiplexingHint adds one
 * extra header to the create and copy requests only.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using Newtonsoft.Json;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using ObsaDex.CloudServices.Api.Apis.Errors;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using ObsaDex.CloudServices.Api.MultiplexingHint;
using ObsaDex.CloudServices.Api.SystemExtensions;

namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    public class AssessmentApi : IAssessmentApi
    {
        /// <summary>
        /// Shared by every request; each call hands it to ExecuteRequestAsync as the source of the
        /// access token.
        /// </summary>
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
        /// <summary>
        /// Absolute base whose path ends in /api/v2/; every endpoint path is resolved against it,
        /// so endpoint paths must not start with a slash or they would replace the /api/v2/
        /// segment.
        /// </summary>
        private readonly Uri _assessmentApiBaseUrl;
        /// <summary>
        /// When non-null, its name and value become one extra request header on
        /// CreateAssessmentAsync and CopyAssessmentAsync; the other methods ignore it. It is
        /// settable at any time and is read when each of those requests is built.
        /// </summary>
        public IMultiplexingHint AssessmentMultiplexingHint { get; set; }
        private System.Net.Http.HttpClient _httpClient;
        public HttpClient HttpClient
        {
            get => _httpClient;
            // Rejects null with ArgumentNullException; the methods read this property rather than
            // the field, so a replacement client is used from the next call on.
            set => _httpClient = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// The leading slash makes this an absolute path, so it replaces any path already present
        /// in baseUrl instead of being appended to it.
        /// </summary>
        private readonly string _apiVersionPath = "/api/v2/";

        /// <summary>
        /// Arguments are stored as given; only baseUrl is checked, indirectly, by Uri parsing.
        /// </summary>
        public AssessmentApi(IOauth2AccessTokenProvider accessTokenProvider, string baseUrl, HttpClient httpClient)
        {
            _accessTokenProvider = accessTokenProvider;
            // Example: a baseUrl whose path is /service/ still yields a base whose path is
            // /api/v2/, and an endpoint "assessment/abc" then resolves to /api/v2/assessment/abc
            // because the base ends in a slash. new Uri throws if baseUrl is null or not an
            // absolute URI.
            _assessmentApiBaseUrl = new Uri(new Uri(baseUrl), _apiVersionPath);
            _httpClient = httpClient;
        }

        /// <summary>
        /// Get the information of an assessment
        /// </summary>
        /// <param name="assessmentId">GUID id of the assessment to retrieve</param>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200</exception>
        /// <returns>Assessment data</returns>
        public async Task<AssessmentModel> GetAssessmentAsync(string assessmentId)
        {
            // Set only in the try block; every catch branch here throws, so the return is reached
            // only after a successful read.
            AssessmentModel getAssessmentResult;

            // The id is interpolated into the path unchanged; this method does not validate it,
            // unlike SetRequireUserIdAsync.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}");

            try
            {
                // The response is disposed when the try block ends, after Body has been copied
                // out; ConfigureAwait(false) lets the continuation run without the caller's
                // synchronization context.
                using var response = await HttpClient.ExecuteRequestAsync<AssessmentModel>(
                                         url,
                                         HttpMethod.Get,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                getAssessmentResult = response.Body;
            }
            catch (HttpOperationException exception)
            {
                // Only HttpOperationException is caught; other failures propagate unchanged. The
                // response content becomes the new exception's message and the original is kept as
                // the inner exception. AssessmentNotFoundException derives from
                // AssessmentApiException, so a catch of the base type also sees 404s.
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return getAssessmentResult;
        }

        /// <summary>
        /// Get a list of all of the responses of an assessment
        /// </summary>
        /// <param name="assessmentId">GUID id of the assessment to retrieve</param>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200 or 404</exception>
        /// <returns>Responses of the assessment</returns>
        public async Task<AssessmentResponses> GetAssessmentResponsesAsync(string assessmentId)
        {
            AssessmentResponses result;
            // Targets the responses sub-resource of the assessment rather than the assessment
            // itself.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}/responses");
            try
            {
                // The body is deserialized as a plain list and then wrapped, so callers query it
                // through the lookups of AssessmentResponses.
                using var response = await HttpClient.ExecuteRequestAsync<List<AssessmentGradeResponseModel>>(
                                url,
                                HttpMethod.Get,
                                accessTokenProvider: _accessTokenProvider)
                                .ConfigureAwait(false);
                result = new AssessmentResponses(response.Body);
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    // A missing assessment counts as having no responses: callers get an empty
                    // wrapper instead of AssessmentNotFoundException, unlike GetAssessmentAsync.
                    // The 401 and other branches still throw.
                    case HttpStatusCode.NotFound:
                        result = new AssessmentResponses(new List<AssessmentGradeResponseModel>());
                        break;
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Get the report data of an assessment
        /// </summary>
        /// <param name="id">Id of the assessment to get the report data from</param>
        /// <param name="includeObsaDexUsersOnly">Flag that determines whether to include ObsaDex Users only, or all groups and users</param>
        /// <returns>Analytics report for provided assessment</returns>
        public async Task<AnalyticsReportResponse> GetAnalyticsReportAsync(string id, bool includeObsaDexUsersOnly = true)
        {
            AnalyticsReportResponse analyticsReportResponse;

            // bool.ToString gives True or False, so the query value is capitalized, e.g.
            // includeObsaDexUsersOnly=True for the default; AddQueryString attaches it to the
            // resolved path.
            var urlBuilder = new Uri(_assessmentApiBaseUrl, $"assessment/{id}/reports/analytics")
                                 .AddQueryString("includeObsaDexUsersOnly", includeObsaDexUsersOnly.ToString());

            try
            {
                using var response = await HttpClient.ExecuteRequestAsync<AnalyticsReportResponse>(
                                         urlBuilder,
                                         HttpMethod.Get,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                analyticsReportResponse = response.Body;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return analyticsReportResponse;
        }

        /// <summary>
        /// Get the details report in CSV format
        /// </summary>
        /// <param name="id">Guid of the assessment</param>
        /// <returns>CSV as a string</returns>
        public async Task<string> GetAssessmentDetailsCsvAsync(string id)
        {
            string csv;
            // Same assessment path as GetAssessmentAsync, with the reports/detailscsv suffix.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{id}/reports/detailscsv");

            try
            {
                using var response = await HttpClient.ExecuteRequestAsync<string>(
                                         url,
                                         HttpMethod.Get,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                // Body is returned as the string read by ExecuteRequestAsync; this method does not
                // parse or split the CSV.
                csv = response.Body;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    // 403 is listed separately but raises the same AssessmentApiException as the
                    // default branch.
                    case HttpStatusCode.Forbidden:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return csv;
        }

        /// <summary>
        /// Get Analytics report in CSV format
        /// </summary>
        /// <param name="id">Guid of the assessment</param>
        /// <returns>CSV as a string</returns>
        public async Task<string> GetAssessmentAnalyticsCsvAsync(string id)
        {
            string result;
            // Same flow as GetAssessmentDetailsCsvAsync against the analyticscsv path; here 403
            // falls to the default branch, with the same result.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{id}/reports/analyticscsv");

            try
            {
                using var response = await HttpClient.ExecuteRequestAsync<string>(
                                         url,
                                         HttpMethod.Get,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                result = response.Body;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Create an Assessment for a StorageMedia associated with a user's account
        /// </summary>
        /// <param name="createAssessmentRequestModel">The model to use when Creating an Assessment</param>
        /// <returns>Model containing information regarding the created Assessment</returns>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200</exception>
        public async Task<CreateAssessmentResponseModel> CreateAssessmentAsync(CreateAssessmentRequestModel createAssessmentRequestModel)
        {
            CreateAssessmentResponseModel result;

            // Relative path with no leading slash, so it resolves to /api/v2/assessment.
            var url = new Uri(_assessmentApiBaseUrl, "assessment");

            // The header list is built only when a hint is set; otherwise null is passed. Example:
            // a hint whose GetName and GetValue return n and v yields the single pair (n, v).
            var headers = AssessmentMultiplexingHint != null
                              ? new List<(string, string)> { (AssessmentMultiplexingHint.GetName(), AssessmentMultiplexingHint.GetValue()) }
                              : null;
            try
            {
                // POST to the collection path; the request model is the body, and the token
                // provider and header list are passed positionally.
                using var response = await HttpClient.ExecuteRequestAsync<CreateAssessmentResponseModel>(
                                         url,
                                         HttpMethod.Post,
                                         createAssessmentRequestModel,
                                         _accessTokenProvider,
                                         headers)
                                         .ConfigureAwait(false);
                result = response.Body;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return result;
        }

        /// <summary>
        /// Deletes an assessment at the given assessment id
        /// </summary>
        /// <param name="assessmentId">Guid id of the assessment</param>
        /// <param name="keepAnalytics">Determines if analytics (results) are also deleted</param>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200 or 404</exception>
        /// <returns>Returns true if deleted, false if not found</returns>
        public async Task<bool> DeleteAssessmentAsync(string assessmentId, bool keepAnalytics)
        {
            bool deleted;

            // Same path that GetAssessmentAsync reads, plus a query flag; for example,
            // keepAnalytics false yields keepAnalytics=False.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}").AddQueryString("keepAnalytics", keepAnalytics.ToString());

            try
            {
                // Uses the overload with no body type because nothing is read from the response;
                // reaching the next line means the call completed without an
                // HttpOperationException.
                using var response = await HttpClient.ExecuteRequestAsync(
                                         url,
                                         HttpMethod.Delete,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                deleted = true;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    // A 404 is a normal outcome here: the method returns false instead of
                    // throwing, so deleting an assessment that is already gone is not an error for
                    // callers.
                    case HttpStatusCode.NotFound:
                        deleted = false;
                        break;
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return deleted;
        }

        /// <summary>
        /// Transfers the ownership of an assesment to a new user
        /// </summary>
        /// <param name="assessmentId">The Guid id of the assessment to be transfered</param>
        /// <param name="newOwnerObsaDexId">TSC id of the user to transfer ownership to</param>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200</exception>
        public async Task TransferAssessmentOwnershipAsync(string assessmentId, string newOwnerObsaDexId)
        {
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}");

            try
            {
                // PUT to the same path as the GET and DELETE, sending only the new owner id string
                // as the body; the response is disposed unread.
                using var response = await HttpClient.ExecuteRequestAsync(
                                         url,
                                         HttpMethod.Put,
                                         newOwnerObsaDexId,
                                         _accessTokenProvider)
                                         .ConfigureAwait(false);
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }
        }

        /// <summary>
        /// Clears the responses for an assessment
        /// </summary>
        /// <param name="assessmentId">GUID id of the assessment to clear</param>
        /// <exception cref="AssessmentApiException">Thrown when response code from the server is anything besides 200</exception>
        /// <returns>Returns true when completed</returns>
        public async Task<bool> ClearAssessmentDataAsync(string assessmentId)
        {
            // Becomes true whenever no exception is thrown. A 404 throws
            // AssessmentNotFoundException, so this method never returns false, unlike
            // DeleteAssessmentAsync.
            bool deleted;

            // Deletes the responses sub-resource only, whereas DeleteAssessmentAsync targets the
            // assessment path itself.
            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}/responses");

            try
            {
                using var response = await HttpClient.ExecuteRequestAsync(
                                         url,
                                         HttpMethod.Delete,
                                         accessTokenProvider: _accessTokenProvider)
                                         .ConfigureAwait(false);
                deleted = true;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return deleted;
        }

        /// <summary>
        /// Sends a PATCH that sets the requireUserId flag. Only this method checks the id first: a
        /// null, empty or whitespace id fails with ArgumentException before any URL is built or any
        /// request is sent.
        /// </summary>
        public async Task SetRequireUserIdAsync(string assessmentId, bool requireUserId)
        {
            if (string.IsNullOrWhiteSpace(assessmentId))
            {
                throw new ArgumentException("Assessment id cannot be null or whitespace.");
            }

            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}/requireUserId");

            // The flag is wrapped in Jsonify<bool>, so the request body is built from that wrapper
            // rather than from a bare bool.
            var model = new Jsonify<bool>(requireUserId);

            try
            {
                // The HttpMethod is built from the "PATCH" string; the wrapped model and the token
                // provider are passed positionally.
                using var response = await HttpClient.ExecuteRequestAsync(url, new HttpMethod("PATCH"), model, _accessTokenProvider).ConfigureAwait(false);
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }
        }

        /// <summary>
        /// Make a copy of an assessment.
        /// </summary>
        public async Task<CopyAssessmentResponseModel> CopyAssessmentAsync(string assessmentId, CopyAssessmentRequestModel copyAssessmentRequestModel)
        {
            CopyAssessmentResponseModel result;

            var url = new Uri(_assessmentApiBaseUrl, $"assessment/{assessmentId}/copy");

            // Same optional header as CreateAssessmentAsync. The request model is POSTed to the
            // copy sub-path of the given assessment.
            var headers = AssessmentMultiplexingHint != null
                              ? new List<(string, string)> { (AssessmentMultiplexingHint.GetName(), AssessmentMultiplexingHint.GetValue()) }
                              : null;
            try
            {
                using var response = await HttpClient.ExecuteRequestAsync<CopyAssessmentResponseModel>(
                                         url,
                                         HttpMethod.Post,
                                         copyAssessmentRequestModel,
                                         _accessTokenProvider,
                                         headers)
                                         .ConfigureAwait(false);
                // The body is read into a CopyAssessmentResponseModel carrying Id, EditUrl and
                // ResultsUrl.
                result = response.Body;
            }
            catch (HttpOperationException exception)
            {
                switch (exception.Response.StatusCode)
                {
                    case HttpStatusCode.NotFound:
                        throw new AssessmentNotFoundException(exception.Response.Content, exception);
                    case HttpStatusCode.Unauthorized:
                        throw new UnauthorizedException(exception.Response.Content, exception);
                    default:
                        throw new AssessmentApiException(exception.Response.Content, exception);
                }
            }

            return result;
        }
    }
}
