/*
 * Fetches one user's answers to a survey for a product from the v2 REST API and turns HTTP
 * failures into typed exceptions. The constructor fixes the base URL once. Each call checks its
 * three arguments, builds the survey path, sends an authorised GET through the shared HttpClient
 * extension, and returns the deserialized body. A not-found reply becomes an empty result instead
 * of an error. SurveyApiException, declared alongside, carries the other failure statuses.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Errors;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Survey
{
	public class SurveyApi : ISurveyApi
	{
        private readonly IOauth2AccessTokenProvider _accessTokenProvider;
		private readonly Uri _baseApiUrl;
        private readonly HttpClient _httpClient;

        public SurveyApi(IOauth2AccessTokenProvider accessTokenProvider, ApiConfig config, HttpClient httpClient)
		{
			_accessTokenProvider = accessTokenProvider;
            _baseApiUrl = new Uri(new Uri(config.BaseUrl), "api/v2/");
            _httpClient = httpClient;
		}

		public async Task<UserSurveyResponses> GetSurveyResponsesAsync(string product, string obsaDexId, string surveyId)
		{
			if (string.IsNullOrWhiteSpace(product))
			{
				throw new ArgumentException("Product cannot be null or empty", nameof(product));
			}

			if (string.IsNullOrWhiteSpace(obsaDexId))
			{
				throw new ArgumentException("ObsaDex ID cannot be null or empty", nameof(obsaDexId));
			}

			if (string.IsNullOrWhiteSpace(surveyId))
			{
				throw new ArgumentException("Survey cannot be null or empty", nameof(surveyId));
			}

			// Resolved against the api/v2/ base, surveyId "s1" and obsaDexId "u9" give
			// ".../api/v2/survey/s1/u9", and product is then passed to AddQueryString.
			var fullUri = new Uri(_baseApiUrl, $"survey/{surveyId}/{obsaDexId}");
            var queryUri = fullUri.AddQueryString("product", product);

			try
            {
				using (var resp =
					await _httpClient.ExecuteRequestAsync<UserSurveyResponses>(queryUri, HttpMethod.Get, null, _accessTokenProvider).ConfigureAwait(false))
				{
					return resp.Body;
				}
			}
			catch (Microsoft.Rest.HttpOperationException ex)
			{
				switch (ex.Response.StatusCode)
				{
					// A missing survey or user gives an empty answer list tagged with the
					// requested survey id, so callers get no answers rather than an exception.
					case HttpStatusCode.NotFound:
						return new UserSurveyResponses { SurveyId = surveyId, SurveyResponses = new System.Collections.Generic.List<UserSurveyResponse>() };
					case HttpStatusCode.Unauthorized:
						throw new UnauthorizedException(ex.Response.Content, ex);
					default:
						// The response content becomes the message and the original exception the
						// inner one; exceptions other than HttpOperationException pass through
						// unchanged.
						throw new SurveyApiException(ex.Response.Content, ex);
				}
			}
		}
	}

	public class SurveyApiException : Exception
	{
		public SurveyApiException()
		{
		}

		public SurveyApiException(string message) : base(message)
		{
		}

		public SurveyApiException(string message, Exception inner) : base(message, inner)
		{
		}
	}
}
