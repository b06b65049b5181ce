/*
 * Carries an access token plus an optional on-behalf-of id, and writes them onto outgoing HTTP
 * requests as a bearer Authorization header and an On-Behalf-Of header.
 */
using System.Net.Http;
using System.Net.Http.Headers;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public class AuthorizationHeaders
    {
        /// <summary>
        /// ObsaDexId and ExpiresIn start as copies of the token's values; setting them later
        /// changes only this object.
        /// </summary>
        public AuthorizationHeaders(ObsaDexAccessToken accessToken)
        {
            AccessToken = accessToken;
            ObsaDexId = accessToken.ObsadexId;
            ExpiresIn = accessToken.ExpiresIn;
        }
        public ObsaDexAccessToken AccessToken { get; set; }
        public int ExpiresIn { get; set; }
        public string ObsaDexId { get; set; }
        public string OnBehalfOfObsaDexId { get; set; }

        public AuthorizationHeaders CloneWithoutOnBehalfOf()
        {
            // Uses a cloned token and leaves OnBehalfOfObsaDexId null; the caching wrapper
            // serializes this copy.
            return new AuthorizationHeaders(AccessToken.Clone())
            {
                ExpiresIn = ExpiresIn
            };
        }

        public void PopulateRequestHeaders(HttpRequestMessage request)
        {
            request.Headers.Authorization = new AuthenticationHeaderValue("Bearer",AccessToken.AccessToken);

            // The header is only sent for a non-blank id.
            if (!string.IsNullOrWhiteSpace(OnBehalfOfObsaDexId))
            {
                request.Headers.Add("On-Behalf-Of", OnBehalfOfObsaDexId);
            }
        }
    }
}
