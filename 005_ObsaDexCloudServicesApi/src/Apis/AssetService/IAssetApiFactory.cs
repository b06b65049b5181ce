/*
 * Creates collection and asset API clients, each bound to the token provider passed in.
 */
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.AssetService
{
    public interface IAssetApiFactory
    {
        ICollectionApi CreateCollectionApi(IOauth2AccessTokenProvider accessTokenProvider);

        IAssetApi CreateAssetApi(IOauth2AccessTokenProvider accessTokenProvider);
    }
}
