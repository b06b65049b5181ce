/*
 * Runs the OneDrive plug-in's sign-in, listing, lookup and ranged download against a LocalServer
 * that serves a GraphService over a temporary folder. The static constructor builds the folder's
 * files once for the class and points ONEDRIVE_SERVICE_URL at the server. Each test instance then
 * writes a token, taken from the server's authorize and token endpoints, into a fresh token cache
 * before building its AuthenticationManager, so SignInAsync can succeed without a browser.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using LocalServices;
using Newtonsoft.Json.Linq;
using OneDrive.Authentication;
using OneDrive.FileManagement;
using OneDrive.Utilities;
using Routines.Utils;
using Xunit;

namespace OneDrive.Tests
{
    /// <summary>
    /// Runs the plug-in's Graph calls against the stand-in, signed in with a token it issued.
    /// </summary>
    public class OneDriveTests : IDisposable
    {
        /// <summary>
        /// One server serves every test of the class. It exists before the static constructor body
        /// runs, so its BaseUrl can be published there.
        /// </summary>
        private static readonly LocalServer Server = new LocalServer();
        /// <summary>
        /// A GUID in "N" form, without hyphens, keeps each run's drive folder apart from earlier
        /// runs.
        /// </summary>
        private static readonly string Drive = Path.Combine(Path.GetTempPath(), "onedrive-tests-" + Guid.NewGuid().ToString("N"));
        private readonly AuthenticationManager _authManager;

        static OneDriveTests()
        {
            Server.Add(new GraphService(Drive));
            // Set in the static constructor, so before any test instance creates an
            // AuthenticationManager.
            Environment.SetEnvironmentVariable("ONEDRIVE_SERVICE_URL", Server.BaseUrl);
            Directory.CreateDirectory(Path.Combine(Drive, "Pictures", "Trip"));
            // The bytes run 0 to 255 and then wrap to 0 to 43, because the cast to byte keeps the
            // low 8 bits (256 becomes 0). The file is 300 bytes, the size and content the tests
            // check.
            File.WriteAllBytes(Path.Combine(Drive, "Pictures", "beach.png"), Enumerable.Range(0, 300).Select(i => (byte)i).ToArray());
            File.WriteAllText(Path.Combine(Drive, "notes.txt"), "notes");
        }

        public OneDriveTests()
        {
            // Each test instance gets its own cache folder, so no test sees a token saved by
            // another.
            TokenCacheHelper.SetCachePath(Path.Combine(Drive + "-settings", Guid.NewGuid().ToString("N")));
            // The token must be in the cache before the AuthenticationManager below is
            // constructed.
            TokenCacheHelper.Save(new SecureCredential(IssueToken().ToCharArray()));
            _authManager = new AuthenticationManager(null);
        }

        /// <summary>
        /// What the browser and the plug-in do at sign-in: follow /authorize back with a code, redeem it.
        /// </summary>
        private static string IssueToken()
        {
            // Redirects are not followed, so the code can be read from the Location header of the
            // authorize answer.
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var redirect = client.GetAsync(Server.BaseUrl + "common/v2.0/authorize?redirect_uri=http://localhost/").Result;
                // The Location query is expected to be "?code=" followed by the code alone;
                // "?code=abc", for example, gives "abc".
                var code = redirect.Headers.Location.Query.Substring("?code=".Length);
                var token = client.PostAsync(Server.BaseUrl + "common/v2.0/token", new FormUrlEncodedContent(new Dictionary<string, string> { { "code", code } })).Result;
                // The .Result calls block, which is why this helper can run from the constructor.
                return JObject.Parse(token.Content.ReadAsStringAsync().Result)["access_token"].Value<string>();
            }
        }

        [Fact]
        public async Task Hierarchy_ListsRootChildrenAndFindsItemsByName()
        {
            Assert.True(await _authManager.SignInAsync());
            var rootId = await new UserInfoProvider(_authManager).GetRootFolderIdAsync();
            // Reading the root folder id also stores it and the user's address in the preferences,
            // where the download test later finds the root id.
            Assert.Equal(rootId, PreferencesManager.Prefs.RootFolderId);
            Assert.Equal(Environment.UserName + "@localhost", PreferencesManager.Prefs.UserEmail);

            var json = await _authManager.GetAuthenticatedRequestHelper().SendGetRequestAsync(Endpoints.DriveChildrenByIdEndpoint(rootId));
            var children = JObject.Parse(json)["value"].Select(item => OneDriveFile.CreateFileObjectFromJson(item.ToString(), out _)).ToList();
            // The service lists notes.txt before Pictures, and children[1] depends on that order.
            Assert.Equal(new[] { "notes.txt", "Pictures" }, children.Select(child => child.Name));
            var pictures = children[1];
            Assert.True(pictures.IsFolderType);

            var provider = new OneDriveFileProvider(_authManager, false, null);
            var beach = await provider.GetFileByNameAsync(pictures.Id, "beach.png");
            Assert.Equal(".png", beach.Extension);
            // Matches the 300 bytes written in the static constructor.
            Assert.Equal(300, beach.FileSizeAsDouble);
            Assert.True(await provider.GetFolderExistsAsync(pictures.Id));
            // A file's id doesn't count as a folder, and a name absent from the folder gives null
            // rather than an error.
            Assert.False(await provider.GetFolderExistsAsync(beach.Id));
            Assert.Null(await provider.GetFileByNameAsync(pictures.Id, "missing.png"));
        }

        [Fact]
        public async Task Download_FetchesTheFileInRanges()
        {
            Assert.True(await _authManager.SignInAsync());
            var provider = new OneDriveFileProvider(_authManager, false, null);
            // The root id comes from the preferences rather than from a fresh query.
            var beach = await provider.GetFileByNameAsync((await provider.GetFileByNameAsync(PreferencesManager.Prefs.RootFolderId, "Pictures")).Id, "beach.png");

            var helper = _authManager.GetAuthenticatedRequestHelper();
            var url = Endpoints.DownloadFileEndpoint(beach.Id);
            var joined = new MemoryStream();
            // The ranges are inclusive: 0 to 99 is 100 bytes and 100 to 299 is 200 more. Together
            // they cover all 300 bytes, in order.
            foreach (var (from, to) in new[] { (0L, 99L), (100L, 299L) })
            {
                (await helper.DownloadFileAsync(url, from, to)).CopyTo(joined);
            }
            Assert.Equal(File.ReadAllBytes(Path.Combine(Drive, "Pictures", "beach.png")), joined.ToArray());
        }

        /// <summary>
        /// Only the per-test AuthenticationManager is disposed here; the shared server and folder
        /// remain for the other tests.
        /// </summary>
        public void Dispose()
        {
            _authManager.Dispose();
        }
    }
}
