/*
 * Checks the profile API and the account client end to end against the local profile service.
 * xUnit shares one CloudServices instance across every test in the class, so each test creates
 * profiles under its own id prefix (p-, q-, a-) to keep them from seeing each other's data. Each
 * test creates profiles, reads them back through ProfileApi or AccountClient, and asserts the
 * stored values and the exception types that failures raise.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Profile;
using ObsaDex.CloudServices.Api.Clients.Account;
using Xunit;

namespace ObsaDex.CloudServices.Api.Tests
{
    /// <summary>
    /// ProfileApi and AccountClient against the profile stand-in.
    /// </summary>
    public class AccountTests : IClassFixture<CloudServices>
    {
        private readonly CloudServices _services;
        /// <summary>
        /// xUnit creates a class instance for each test, so this client is rebuilt per test, but it
        /// always talks to the one shared server through the fixture's token provider and
        /// HttpClient.
        /// </summary>
        private readonly ProfileApi _profiles;

        public AccountTests(CloudServices services)
        {
            _services = services;
            _profiles = new ProfileApi(services.TokenProvider, services.BaseUrl, services.Http);
        }

        /// <summary>
        /// Turns each (key, value) tuple into a ProfileItem stored under that key. For example,
        /// Profile("p-1", "app", ("color", "red")) gives profile p-1 named app with color holding
        /// "red".
        /// </summary>
        private static UserProfile Profile(string obsaDexId, string name, params (string key, string value)[] items)
        {
            return new UserProfile(obsaDexId, name, items.Select(i => new KeyValuePair<string, ProfileItem>(i.key, new ProfileItem(i.value))));
        }

        [Fact]
        public async Task Profile_CreateGetUpsertAndDelete()
        {
            var profile = Profile("p-1", "app", ("color", "red"));
            // Data stays writable after construction. The tags item is given the Array type with
            // JSON text, so the test can check that a non-default item type and its list value
            // survive the round trip.
            profile.Data["tags"] = new ProfileItem("[\"a\",\"b\"]", ProfileItemType.Array);

            await _profiles.CreateProfileAsync(profile);
            // Creating the same id and name a second time must throw, so creation never
            // overwrites. Changing color afterwards needs UpsertProfileAsync.
            await Assert.ThrowsAsync<ProfileAlreadyExistsException>(() => _profiles.CreateProfileAsync(profile));
            await _profiles.UpsertProfileAsync(Profile("p-1", "app", ("color", "blue")));
            var read = await _profiles.GetProfileAsync("p-1", "app");

            Assert.Equal("blue", read.Data["color"].AsType<string>());
            Assert.Equal(ProfileItemType.Array, read.Data["tags"].Type);
            Assert.Equal(new[] { "a", "b" }, read.Data["tags"].AsType<List<string>>());
            // Deletion takes either the profile object or the id and name pair. It returns true
            // when a profile was removed and false when there was nothing left to remove.
            Assert.True(await _profiles.DeleteProfileAsync(read));
            Assert.False(await _profiles.DeleteProfileAsync("p-1", "app"));
            await Assert.ThrowsAsync<ProfileNotFoundException>(() => _profiles.GetProfileAsync("p-1", "app"));
        }

        [Fact]
        public async Task Profile_QueriesByIdEmailAndSeveralUsers()
        {
            await _profiles.CreateProfileAsync(Profile("q-1", "default", ("_email", "q1@example.com"), ("displayName", "Q One")));
            await _profiles.CreateProfileAsync(Profile("q-1", "app", ("color", "green")));
            await _profiles.CreateProfileAsync(Profile("q-2", "default", ("_email", "q2@example.com")));

            var all = await _profiles.GetProfilesAsync("q-1");
            // Asks only for the "default" profile and only its displayName key. The assertions
            // below check that displayName is the only key left in that profile.
            var keys = await _profiles.GetProfilesAsync("q-1", new[] { "default" }, new[] { "displayName" });
            var byEmail = await _profiles.GetProfileByEmailAsync("q2@example.com", "default");
            var several = await _profiles.GetProfilesByObsaDexIdForMultipleUsersAsync(new[] { "q-1", "q-2" }, new[] { "default" });

            // Keys are sorted before comparing because the test does not rely on the order the
            // service returns.
            Assert.Equal(new[] { "app", "default" }, all.Keys.OrderBy(k => k));
            Assert.Equal("green", all["app"].Data["color"].AsType<string>());
            Assert.Equal(new[] { "displayName" }, keys["default"].Data.Keys);
            Assert.Equal("q-2", byEmail.ObsaDexId);
            Assert.Equal("q2@example.com", byEmail.Data["_email"].AsType<string>());
            Assert.Equal(new[] { "q-1", "q-2" }, several.Keys.OrderBy(k => k));
            await Assert.ThrowsAsync<ProfileNotFoundException>(() => _profiles.GetProfileByEmailAsync("nobody@example.com", "default"));
        }

        [Fact]
        public async Task Account_ReadsTheUserFromTheDefaultProfile()
        {
            // The account client reads the user from the "default" profile's underscore items. a-2
            // stores "_isActivated" as "false", so reading it throws AccountClientAccessException
            // rather than returning an inactive user.
            await _profiles.CreateProfileAsync(Profile("a-1", "default", ("_email", "a1@example.com"), ("_isActivated", "true"), ("displayName", "Ann")));
            await _profiles.CreateProfileAsync(Profile("a-2", "default", ("_isActivated", "false")));
            var account = new AccountClient(_services.TokenProvider, _services.BaseUrl, _services.Http);

            var user = await account.GetUserForObsaDexIdAsync("a-1");

            Assert.Equal("a-1", user.ObsaDexId);
            Assert.Equal("a1@example.com", user.EmailAddress);
            Assert.Equal("Ann", user.DisplayName);
            Assert.True(user.IsActivated);
            await Assert.ThrowsAsync<AccountClientAccessException>(() => account.GetUserForObsaDexIdAsync("a-2"));
            // An id with no profile, and a client built with a null token provider, both surface
            // as ProfileApiException.
            await Assert.ThrowsAsync<ProfileApiException>(() => account.GetUserForObsaDexIdAsync("nobody"));
            await Assert.ThrowsAsync<ProfileApiException>(() => new AccountClient(null, _services.BaseUrl, _services.Http).GetUserForObsaDexIdAsync("a-1"));
        }
    }
}
