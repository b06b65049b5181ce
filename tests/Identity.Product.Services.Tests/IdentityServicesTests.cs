/*
 * Tests for the identity services against a local HTTP server that hosts an IdentityService with
 * one user. The constructor sets the static Settings.Server and Settings.ServicesUrl before
 * building the ObsaDexServer, so every service call from these tests goes to that local server.
 * Signing in follows the PKCE flow: a verifier and its challenge are made, the authorize page is
 * asked for a code by reading its redirect, and GetTokenAsync exchanges the code and verifier for
 * tokens that are copied into a UserProfile. The tests then cover refresh, sign-out, the key
 * conveyor and filter, denial handling, the profile cache and the free-mail check.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web;
using Identity.Product.Services;
using Identity.Product.Services.Impl;
using Identity.Product.Services.Impl.KeyConveyor;
using Identity.Product.Services.Impl.ServerAccess;
using Identity.Product.Services.Impl.TokenConverter;
using Identity.Product.Services.Model;
using Identity.Product.Services.Utilities;
using LocalServices;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using Xunit;

namespace Identity.Product.Services.Tests
{
    /// <summary>
    /// The identity services against the local stand-in, which IDENTITY_SERVICES_URL (Settings.ServicesUrl)
    /// points the fixed addresses at. Licences and keys stay refused by the stand-in.
    /// </summary>
    public class IdentityServicesTests : IDisposable
    {
        /// <summary>
        /// Port 0 is never contacted: redirects are not followed, and only the code in the
        /// redirect's query is read.
        /// </summary>
        private const string RedirectUri = "http://127.0.0.1:0/";
        private readonly LocalServer _server = new LocalServer();
        /// <summary>
        /// The client id and secret here must match those in _credentials, which the ObsaDexServer
        /// sends.
        /// </summary>
        private readonly IdentityService _identity = new IdentityService("identity-client", "identity-secret").AddUser("user@example.com", "password", "Example User");
        private readonly OAuth2Credentials _credentials = new OAuth2Credentials { ClientIdentifier = "identity-client", ClientSecretKey = "identity-secret" };
        private readonly ObsaDexServer _obsaDexServer;

        public IdentityServicesTests()
        {
            _server.Add(_identity);
            // These settings are static, so each test instance sets them again for its own
            // server's address.
            Settings.Server = AccountController.ServerEnum.Live;
            Settings.ServicesUrl = _server.BaseUrl + "identity/";
            _obsaDexServer = new ObsaDexServer(_credentials, new JwtToModelTokenConverter(new JwtSecurityTokenWrapper()), new HttpClientFactory());
        }

        public void Dispose()
        {
            _server.Dispose();
        }

        /// <summary>
        /// The browser part of the sign-in: the stand-in's sign-in page redirects with a code.
        /// </summary>
        private async Task<string> SignInPageCodeAsync(string challenge)
        {
            // With automatic redirects off, the redirect response itself comes back and its
            // Location header can be read.
            using (var client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }))
            {
                var response = await client.GetAsync(_server.BaseUrl + "identity/authorize?redirect_uri=" + Uri.EscapeDataString(RedirectUri) + "&code_challenge=" + challenge);
                // HttpUtility.ParseQueryString skips the leading '?' of Uri.Query.
                return HttpUtility.ParseQueryString(response.Headers.Location.Query)["code"];
            }
        }

        private async Task<UserProfile> SignedInProfileAsync()
        {
            var pkce = new PkceGenerator();
            // GetCodeVerifier makes a new verifier and also keeps it as CurrentCodeVerifier, which
            // the exchange below sends.
            var code = await SignInPageCodeAsync(pkce.GetCodeChallenge(pkce.GetCodeVerifier()));
            var profile = new UserProfile();
            // Copy moves the exchanged token into the profile's own token object.
            profile.Token.Copy(await _obsaDexServer.GetTokenAsync(code, new Uri(RedirectUri), pkce.CurrentCodeVerifier));
            return profile;
        }

        [Fact]
        public async Task SignIn_ExchangesTheCodeAndReadsTheUser()
        {
            var profile = await SignedInProfileAsync();

            Assert.True(profile.IsSignedIn);
            Assert.False(string.IsNullOrEmpty(profile.Token.ObsaDexId));
            Assert.False(string.IsNullOrEmpty(profile.Token.RefreshToken));
            var user = await _obsaDexServer.GetUserAsync(profile);
            Assert.Equal("Example User", user.DisplayName);
            Assert.Equal("user@example.com", user.EmailAddress);
            // The user's profile name is the profile's default name.
            Assert.Equal(profile.DefaultProfileName, user.ProfileName);
        }

        [Fact]
        public async Task SignIn_RefusesAWrongVerifierAndAReusedCode()
        {
            var pkce = new PkceGenerator();
            var challenge = pkce.GetCodeChallenge(pkce.GetCodeVerifier());
            var code = await SignInPageCodeAsync(challenge);
            // A verifier from another generator does not match the challenge, so the code is
            // refused.
            await Assert.ThrowsAsync<InvalidGrantException>(() => _obsaDexServer.GetTokenAsync(code, new Uri(RedirectUri), new PkceGenerator().GetCodeVerifier()));

            // A new code for the same challenge works once with the right verifier; exchanging it
            // a second time is refused.
            code = await SignInPageCodeAsync(challenge);
            await _obsaDexServer.GetTokenAsync(code, new Uri(RedirectUri), pkce.CurrentCodeVerifier);
            await Assert.ThrowsAsync<InvalidGrantException>(() => _obsaDexServer.GetTokenAsync(code, new Uri(RedirectUri), pkce.CurrentCodeVerifier));
        }

        [Fact]
        public async Task Refresh_RenewsAnExpiredTokenBeforeUseAndFailsOnARevokedOne()
        {
            var profile = await SignedInProfileAsync();
            var first = profile.Token.AccessToken;
            var firstRefresh = profile.Token.RefreshToken;

            // A token that has not expired is returned without a refresh.
            _obsaDexServer.GetAccessToken(profile);
            Assert.Equal(first, profile.Token.AccessToken);

            // An ExpiresIn of 0 makes the token count as expired while it can still be refreshed.
            profile.Token.ExpiresIn = 0;
            Assert.True(profile.RefreshableToken);
            _obsaDexServer.GetAccessToken(profile);
            Assert.NotEqual(first, profile.Token.AccessToken);
            Assert.False(profile.Token.IsExpired);
            Assert.Equal("Example User", (await _obsaDexServer.GetUserAsync(profile)).DisplayName);

            profile.Token.ExpiresIn = 0;
            // After a refresh the first refresh token is no longer accepted.
            profile.Token.RefreshToken = firstRefresh;
            // GetAccessToken is synchronous, so the refusal arrives wrapped in an
            // AggregateException.
            var e = Assert.Throws<AggregateException>(() => _obsaDexServer.GetAccessToken(profile));
            Assert.Contains(e.InnerExceptions, x => x is InvalidGrantException);
        }

        [Fact]
        public async Task SignOut_RevokesTheTokensButKeepsTheUser()
        {
            var profile = await SignedInProfileAsync();
            profile.User = await _obsaDexServer.GetUserAsync(profile);

            // Signing out drops the tokens but keeps the user details read earlier.
            profile.OnSignOut();

            Assert.False(profile.IsSignedIn);
            Assert.False(profile.RefreshableToken);
            Assert.Equal("Example User", profile.User.DisplayName);
        }

        [Fact]
        public async Task KeyPolling_TheStandInRefusesKeyRequests()
        {
            var profile = await SignedInProfileAsync();
            var conveyor = new LibraryKeyConveyor("Product", "25.0", _credentials, profile, new HttpClientFactory());

            // The local server refuses key requests, so both calls throw HttpRequestException.
            await Assert.ThrowsAsync<HttpRequestException>(() => conveyor.RetrieveKeysAsync());
            profile.License.Key = "ABCD-EFGH";
            await Assert.ThrowsAsync<HttpRequestException>(() => conveyor.SendKeyAsync());
        }

        [Fact]
        public void KeyPolling_OnlyGenuineKeysOfThisVersionUnlock()
        {
            // ProductVersion is static and stays set for later tests.
            KeyFilterer.ProductVersion = "25.1";
            var current = new License { Key = "K-25", ProductVersion = "25.0", KeyType = KeyType.Retail };
            var older = new License { Key = "K-24", ProductVersion = "24.2", KeyType = KeyType.Retail };
            var oldest = new License { Key = "K-23", ProductVersion = "23.0", KeyType = KeyType.Retail };
            var evaluation = new License { Key = "K-EV", ProductVersion = "25.0", KeyType = KeyType.Evaluation };
            var counterfeit = new License { Key = "K-CF", ProductVersion = "25.0", KeyType = KeyType.Retail, IsCounterfeitKey = true };
            var keys = new List<License> { oldest, older, current, evaluation, counterfeit };

            // Only a retail key that is not counterfeit and has version 25.0 counts as valid for
            // 25.1; 24.2, 23.0, the evaluation and the counterfeit key do not.
            Assert.Equal(new[] { current }, KeyFilterer.ValidKeysForVersion(keys));
            // Of the keys returned here, 24.2 is chosen over 23.0, while the evaluation and
            // counterfeit keys are not returned despite their higher version.
            Assert.Same(older, KeyFilterer.InvalidKeyWithHighestVersion(keys));
            Assert.Empty(KeyFilterer.ValidKeysForVersion(new List<License> { oldest, evaluation, counterfeit }));
            // When the other keys are only a valid one and an evaluation key, no key is returned.
            Assert.Null(KeyFilterer.InvalidKeyWithHighestVersion(new List<License> { current, evaluation }));
        }

        [Fact]
        public void KeyPolling_ADenialRunsEachRegisteredActionOnceAndEndsThePoll()
        {
            var monitor = new KeyPollingMonitor { Active = true };
            var shown = 0;
            Action showKeyWindow = () => shown++;
            monitor.RegisterDenialAction(showKeyWindow);
            monitor.RegisterDenialAction(showKeyWindow);
            // Registering null is accepted without an exception.
            monitor.RegisterDenialAction(null);

            monitor.Denied();
            monitor.Denied();

            // Two registrations of the same action and two denials still show the window once.
            Assert.Equal(1, shown);
            Assert.False(monitor.Active);
        }

        [Fact]
        public async Task ProfileCache_RestoresTheSignedInProfileFromItsEncryptedFile()
        {
            var profile = await SignedInProfileAsync();
            profile.User = await _obsaDexServer.GetUserAsync(profile);
            profile.HasAccount = true;
            profile.License.Key = "ABCD-EFGH-IJKL";
            // The file goes into a new subdirectory that is never created by the test, under the
            // name the cache gives this profile.
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), ProfileCache.GetCacheFilename(profile));
            try
            {
                ProfileCache.WriteAs(profile, file);
                // The refresh token must not appear as plain text in the written file.
                Assert.DoesNotContain(profile.Token.RefreshToken, File.ReadAllText(file));
                // The version of a file that this class names, to tell a stale cache.
                Assert.True(ProfileCache.ParseVersion(file, out var version));
                // Only the major and minor parts of the profile's version are written to the file.
                Assert.Equal(new Version(profile.Version.Major, profile.Version.Minor), version);

                var restored = new UserProfile();
                Assert.True(ProfileCache.RestoreFrom(file, restored));
                Assert.True(restored.IsSignedIn);
                Assert.True(restored.HasAccount);
                Assert.Equal(profile.Token.RefreshToken, restored.Token.RefreshToken);
                Assert.Equal(profile.Token.ObsaDexId, restored.Token.ObsaDexId);
                Assert.Equal("user@example.com", restored.User.EmailAddress);
                // The licence key is not restored from the cache.
                Assert.True(string.IsNullOrEmpty(restored.License.Key));

                File.WriteAllText(file, "not a cache");
                // A damaged file and a missing file both give false instead of throwing.
                Assert.False(ProfileCache.RestoreFrom(file, new UserProfile()));
                Assert.False(ProfileCache.RestoreFrom(file + ".missing", new UserProfile()));
            }
            finally
            {
                // Deletes the whole subdirectory created for the cache file.
                Directory.Delete(Path.GetDirectoryName(file), true);
            }
        }

        [Fact]
        public void FreemailCheck_MatchesTheDomainOfAValidAddressOnly()
        {
            // The domain matches regardless of letter case.
            Assert.True(FreemailChecker.IsFreemailAddress("someone@NewMail.net"));
            Assert.False(FreemailChecker.IsFreemailAddress("someone@example.com"));
            // Text with no '@' is not a valid address, so it is refused even though it is a
            // free-mail domain.
            Assert.False(FreemailChecker.IsFreemailAddress("newmail.net"));
        }
    }
}
