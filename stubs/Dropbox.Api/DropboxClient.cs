/*
 * Stand-in for the Dropbox SDK's client, errors and OAuth helper. The "account" is a local folder:
 * DROPBOX_STANDIN_ROOT, else DropboxStandIn under the user's local application data. Sign-in is
 * done here too: the authorize URI sends the browser straight back to the redirect with a fresh
 * code, and only a code issued so can be exchanged for a token.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using Dropbox.Api.Files;
using Dropbox.Api.Sharing;
using Dropbox.Api.Users;

namespace Dropbox.Api
{
    public sealed class DropboxClient
    {
        public DropboxClient(string oauth2AccessToken, string oauth2RefreshToken, DateTime oauth2AccessTokenExpiresAt, string appKey, string appSecret)
        {
            var root = Environment.GetEnvironmentVariable("DROPBOX_STANDIN_ROOT");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DropboxStandIn");
            }
            var store = new LocalStore(root);
            Files = new FilesUserRoutes(store);
            Sharing = new SharingUserRoutes(store);
            Users = new UsersUserRoutes(store);
        }

        public FilesUserRoutes Files { get; }

        public SharingUserRoutes Sharing { get; }

        public UsersUserRoutes Users { get; }
    }

    public class DropboxException : Exception
    {
        public DropboxException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// An error the API answers for a route, e.g. "path/not_found".
    /// </summary>
    public sealed class ApiException<TError> : DropboxException
    {
        public ApiException(TError errorResponse) : base(errorResponse?.ToString())
        {
            ErrorResponse = errorResponse;
        }

        public TError ErrorResponse { get; }
    }

    public enum OAuthResponseType
    {
        Token,
        Code
    }

    public enum TokenAccessType
    {
        Legacy,
        Online,
        Offline
    }

    public sealed class OAuth2Response
    {
        public string AccessToken { get; internal set; }
        public string RefreshToken { get; internal set; }
        public DateTime? ExpiresAt { get; internal set; }
        public string Uid { get; internal set; }
    }

    public static class DropboxOAuth2Helper
    {
        private static readonly HashSet<string> IssuedCodes = new HashSet<string>();
        private static readonly TimeSpan TokenLifetime = TimeSpan.FromHours(4);

        public static Uri GetAuthorizeUri(OAuthResponseType oauthResponseType, string clientId, Uri redirectUri,
            string[] scopeList = null, TokenAccessType tokenAccessType = TokenAccessType.Legacy)
        {
            var code = Guid.NewGuid().ToString("N");
            lock (IssuedCodes)
            {
                IssuedCodes.Add(code);
            }
            return new Uri(redirectUri.AbsoluteUri + "?code=" + code);
        }

        public static Task<OAuth2Response> ProcessCodeFlowAsync(string code, string appKey, string appSecret = null, string redirectUri = null)
        {
            lock (IssuedCodes)
            {
                if (!IssuedCodes.Remove(code))
                {
                    return Task.FromException<OAuth2Response>(new ApiException<string>("invalid_grant"));
                }
            }
            return Task.FromResult(new OAuth2Response
            {
                AccessToken = Guid.NewGuid().ToString("N"),
                RefreshToken = Guid.NewGuid().ToString("N"),
                ExpiresAt = DateTime.Now + TokenLifetime,
                Uid = Environment.UserName
            });
        }
    }

    /// <summary>
    /// Runs a route's work at once and gives it back as a finished task, failed if the work threw.
    /// </summary>
    internal static class Route
    {
        public static Task<T> Run<T>(Func<T> work)
        {
            try
            {
                return Task.FromResult(work());
            }
            catch (Exception e)
            {
                return Task.FromException<T>(e);
            }
        }
    }
}

namespace Dropbox.Api.FileProperties
{
    // The plug-in imports this namespace; it calls nothing in it.
    internal static class NamespaceHolder
    {
    }
}
