/*
 * Builds token providers for three uses: the client's own credentials, the same with an ObsaDex
 * id, and a user's email, password and scopes.
 */
namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public interface IAccessTokenProviderFactory
    {
        IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider();

        IOauth2AccessTokenProvider CreateClientCredentialAccessTokenProvider(string obsaDexId);

        IOauth2AccessTokenProvider CreateResourceOwnerPasswordCredentialAccessTokenProvider(string email, string password, string[] scopes);
    }
}
