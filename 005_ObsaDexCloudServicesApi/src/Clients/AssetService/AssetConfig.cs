/*
 * Holds the asset service base URL plus client credentials, STS URL and scope. The constructors
 * chain so that every path ends with BaseAssetUrl either given or set to ApiUrls.AssetBaseUrl.
 */
using ObsaDex.CloudServices.Api.Clients;

namespace ObsaDex.CloudServices.Api.Clients.AssetService
{
    public class AssetConfig : BaseClientConfig
    {
        public string BaseAssetUrl { get; private set; }

        public string Scope { get; private set; }

        public AssetConfig(
            string baseAssetUrl,
            string clientId,
            string clientSecret,
            string stsUrl,
            string scope)
            : this(clientId, clientSecret, stsUrl, scope)
        {
            BaseAssetUrl = baseAssetUrl;
        }

        //Uses default BaseAssetUrl:
        public AssetConfig(
            string clientId,
            string clientSecret,
            string stsUrl,
            string scope)
            : base(clientId, clientSecret, stsUrl)
        {
            BaseAssetUrl = ApiUrls.AssetBaseUrl;
            Scope = scope;
        }

        public AssetConfig(string baseAssetUrl)
            : this((string) null, null, null, null, null)
        {
            // The five-argument chain ends with BaseAssetUrl null, so this line supplies it;
            // credentials, StsUrl and Scope stay null.
            BaseAssetUrl = baseAssetUrl;
        }

        public AssetConfig()
            : this ((string)null, null, null, null, null)
        {
            BaseAssetUrl = ApiUrls.AssetBaseUrl;
        }
    }
}
