/*
 * Starts the stand-in services on 127.0.0.1 (port from the first argument, else a free one) until Enter.
 */
using System;

namespace LocalServices
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            using (var server = new LocalServer(args.Length > 0 ? int.Parse(args[0]) : 0))
            {
                server.Add(new TokenService("client", "secret").AddUser("user@example.com", "password"));
                Console.WriteLine("Token URL " + server.BaseUrl + "oauth/token (client id 'client', secret 'secret'; user 'user@example.com', password 'password')");
                server.Add(new IdentityService("identity-client", "identity-secret").AddUser("user@example.com", "password", "Example User"));
                Console.WriteLine("Identity services " + server.BaseUrl + "identity/ (set IDENTITY_SERVICES_URL to it; client 'identity-client', secret 'identity-secret'; sign-in page signs in 'user@example.com')");
                var storage = new StorageService();
                server.Add(storage).Add(new MetadataService(storage)).Add(new ProfileService()).Add(new AssessmentService())
                    .Add(new SurveyService()).Add(new FolderService()).Add(new AssetService());
                server.Add(new UpdateService("updateResponse.xml"));
                var drive = Environment.GetEnvironmentVariable("GRAPH_STANDIN_ROOT");
                server.Add(new GraphService(string.IsNullOrEmpty(drive)
                    ? System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "GraphStandIn") : drive));
                Console.WriteLine("Listening on " + server.BaseUrl);
                Console.ReadLine();
            }
        }
    }
}
