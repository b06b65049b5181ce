/*
 * Holds client credentials and the security token service address, set once by the constructor and
 * read-only afterwards; no argument is checked, so nulls are stored as given.
 */
namespace ObsaDex.CloudServices.Api.Clients
{
    public class BaseClientConfig
    {
        public string ClientId { get; private set; }

        public string ClientSecret { get; private set; }

        /// <summary>
        /// Gets the URI of the ObsadexSecurityToken service.
        /// </summary>
        public string StsUrl { get; private set; }

        public BaseClientConfig(string clientId, string clientSecret, string stsUrl)
        {
            ClientId = clientId;
            ClientSecret = clientSecret;
            StsUrl = stsUrl;
        }
    }
}
