/*
 * Hands out IObsaDexStorageApi instances. The threading and non-threading getters behave the same
 * way. Both return the override when one has been set, and otherwise a new ObsaDexStorageApi built
 * from the given token provider, base URL and HttpClient.
 */
using System.Net.Http;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public static class ApiFactory
    {
        /// <summary>
        /// This field is static, so one override applies to every caller in the process until
        /// SetObsaDexStorageApi(null) clears it.
        /// </summary>
        private static IObsaDexStorageApi _apiForTesting;

        public static void SetObsaDexStorageApi(IObsaDexStorageApi api)
        {
            _apiForTesting = api;
        }

        public static IObsaDexStorageApi GetObsaDexStorageApiWithThreading(IOauth2AccessTokenProvider oAuth2ClientInformation, string baseUrl, HttpClient httpClient)
        {
            return GetObsaDexStorageApi(oAuth2ClientInformation, baseUrl, httpClient);
        }

        public static IObsaDexStorageApi GetObsaDexStorageApiWithoutThreading(IOauth2AccessTokenProvider oAuth2ClientInformation, string baseUrl, HttpClient httpClient)
        {
            return GetObsaDexStorageApi(oAuth2ClientInformation, baseUrl, httpClient);
        }

        private static IObsaDexStorageApi GetObsaDexStorageApi(IOauth2AccessTokenProvider oauthClient, string baseUrl, HttpClient httpClient)
        {
            if (_apiForTesting != null)
            {
                return _apiForTesting;
            }
            return new ObsaDexStorageApi(oauthClient, baseUrl, httpClient);
        }
    }
}
