/*
 * Reads an OAuth error response body and maps its raw error and error_detail strings onto enum
 * values that the token provider's error handling switches on. Parse deserializes the JSON into
 * the raw string properties, then fills Error and ErrorDetail from them.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class AccessTokenErrorResponse
    {
        /// <summary>
        /// Bound to the standard OAuth error field; this and ErrorDetailRaw are the only properties
        /// tied to named JSON fields.
        /// </summary>
        [JsonPropertyName("error")]
        public string ErrorRaw { get; set; }

        [JsonPropertyName("error_detail")]
        public string ErrorDetailRaw { get; set; }

        /// <summary>
        /// Set by Parse from ErrorRaw; a string not listed there leaves it at the enum's default
        /// value.
        /// </summary>
        public AccessTokenError Error { get; set; }

        public AccessTokenErrorDetail ErrorDetail { get; set; }

        public static AccessTokenErrorResponse Parse(string content)
        {
            // Content that is not valid JSON, including an empty string, makes this throw
            // JsonException.
            AccessTokenErrorResponse result = JsonSerializer.Deserialize<AccessTokenErrorResponse>(content);

            // String switches compare exactly and case-sensitively, so Invalid_Request would not
            // map.
            switch (result.ErrorRaw)
            {
                case "invalid_request":
                    result.Error = AccessTokenError.InvalidRequest;
                    break;
                case "invalid_client":
                    result.Error = AccessTokenError.InvalidClient;
                    break;
                case "invalid_grant":
                    result.Error = AccessTokenError.InvalidGrant;
                    break;
                default:
                    break;
            }

            // Detail values are mapped independently of Error, but the provider only consults them
            // when Error is InvalidRequest, so for example invalid_scope only has an effect
            // alongside invalid_request.
            switch (result.ErrorDetailRaw)
            {
                case "invalid_scope":
                    result.ErrorDetail = AccessTokenErrorDetail.InvalidScope;
                    break;
                case "invalid_user_credentials":
                    result.ErrorDetail = AccessTokenErrorDetail.InvalidCredentials;
                    break;
                case "google_api_failure":
                    result.ErrorDetail = AccessTokenErrorDetail.GoogleApiFailure;
                    break;
                case "user_already_exists":
                    result.ErrorDetail = AccessTokenErrorDetail.UserAlreadyExists;
                    break;
                case "internal_error":
                    result.ErrorDetail = AccessTokenErrorDetail.InternalError;
                    break;
                case "username_tied_to_google_login":
                    result.ErrorDetail = AccessTokenErrorDetail.UserUsesGoogleCredentials;
                    break;
                case "username_tied_to_twitter_login":
                    result.ErrorDetail = AccessTokenErrorDetail.UserUsesTwitterCredentials;
                    break;
                default:
                    break;
            }

            return result;
        }
    }
}
