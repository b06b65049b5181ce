/*
 * Hosts every local service on one LocalServer and exposes the shared HttpClient plus a
 * client-credentials token provider that acts for UserId. xUnit creates one instance per test
 * class that asks for it and disposes it afterwards, which shuts down the server. The metadata
 * service is given the same StorageService instance as the server, so both work on the same stored
 * files.
 */
using System;
using System.Net.Http;
using LocalServices;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Tests
{
    /// <summary>
    /// The stand-in services on 127.0.0.1 and a client-credentials provider that acts on behalf of UserId.
    /// </summary>
    public sealed class CloudServices : IDisposable
    {
        public const string UserId = "user-1";

        public CloudServices()
        {
            var storage = new StorageService();
            // AssessmentService and SurveyService come from the public properties, so tests can
            // seed responses and answers into the same instances the server uses.
            Server.Add(new TokenService("client", "secret")).Add(storage).Add(new MetadataService(storage)).Add(new ProfileService())
                .Add(Assessments).Add(Surveys).Add(new FolderService()).Add(new AssetService());
            // Property initializers run before this constructor body, so Server, Http, Assessments
            // and Surveys already exist at this point.
            TokenProvider = new ClientCredentialAccessTokenProvider(new OAuthClientConfig("client", "secret", new Uri(TokenUrl)), Http, UserId);
        }

        public LocalServer Server { get; } = new LocalServer();

        public string BaseUrl => Server.BaseUrl;

        /// <summary>
        /// The token endpoint is just a path on the same local server as the other services.
        /// </summary>
        public string TokenUrl => Server.BaseUrl + "oauth/token";

        public HttpClient Http { get; } = new HttpClient();

        public IOauth2AccessTokenProvider TokenProvider { get; }

        public AssessmentService Assessments { get; } = new AssessmentService();

        public SurveyService Surveys { get; } = new SurveyService();

        public void Dispose()
        {
            Server.Dispose();
        }
    }
}
