/*
 * Builds storage clients that authenticate through a given access token provider, with or without
 * an explicit storage client configuration.
 */
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public interface IStorageClientFactory
    {
        IStorageClient Create(IOauth2AccessTokenProvider accessTokenProvider, StorageClientConfig storageClientConfig);

        IStorageClient Create(IOauth2AccessTokenProvider accessTokenProvider);
    }
}
