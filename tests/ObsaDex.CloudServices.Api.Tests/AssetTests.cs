/*
 * Drives AssetClient through creating, reading, filtering and deleting collections and assets
 * against the local asset service. One client signs in with client credentials at the fixture's
 * token URL; the other has sign-in turned off. The round-trip test carries its state in the "tips"
 * collection from step to step and deletes that collection at the end. The read-only test checks
 * that reads succeed while writes fail.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Clients.AssetService;
using Xunit;

namespace ObsaDex.CloudServices.Api.Tests
{
    /// <summary>
    /// AssetClient, signing in through the token stand-in, against the asset stand-in.
    /// </summary>
    public class AssetTests : IClassFixture<CloudServices>
    {
        private readonly CloudServices _services;

        public AssetTests(CloudServices services)
        {
            _services = services;
        }

        [Fact]
        public async Task Assets_CollectionsAndAssetsRoundTrip()
        {
            // Given a client id, a secret and the token URL, the client fetches its own token
            // instead of using the fixture's token provider.
            var client = new AssetClient(new AssetConfig(_services.BaseUrl, "client", "secret", _services.TokenUrl, null), _services.Http);

            await client.CreateCollectionAsync("tips", "Tips", "Daily tips");
            var first = await client.CreateAssetAsync("tips", "monday", new DateTime(2026, 1, 5), new DateTime(2026, 1, 12), "Use shortcuts");
            await client.CreateAssetAsync("tips", "tuesday", new DateTime(2026, 1, 6), new DateTime(2026, 1, 13), "Use presets");

            var read = await client.GetAssetAsync("tips", first.AssetKey);
            Assert.Equal(new DateTime(2026, 1, 5), read.StartDate);
            Assert.Equal(new DateTime(2026, 1, 12), read.EndDate);
            Assert.Equal("Use shortcuts", read.Content);
            // Both assets created so far are listed. The second argument in the next call is a
            // filter expression that narrows the list by asset Name.
            Assert.Equal(2, (await client.GetAssetsInCollectionAsync("tips")).Count);
            Assert.Equal("tuesday", (await client.GetAssetsInCollectionAsync("tips", "Name eq 'tuesday'")).Single().Name);
            Assert.Contains(await client.GetAllCollectionsAsync(), c => c.Name == "tips" && c.Title == "Tips");

            await client.DeleteAssetAsync("tips", first.AssetKey);
            Assert.Single(await client.GetAssetsInCollectionAsync("tips"));

            // The dates go out as month/day/year whatever the user's culture.
            var culture = CultureInfo.CurrentCulture;
            // Switches the current culture to German, where day and month are written in the other
            // order, to check that the dates still round-trip. The finally block puts the old
            // culture back even if the assertion fails.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var german = await client.CreateAssetAsync("tips", "wednesday", new DateTime(2026, 1, 7), new DateTime(2026, 1, 14), "Use hotkeys");
                Assert.Equal(new DateTime(2026, 1, 7), german.StartDate);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }
            await client.DeleteCollectionAsync("tips");
            Assert.DoesNotContain(await client.GetAllCollectionsAsync(), c => c.Name == "tips");
        }

        [Fact]
        public async Task Assets_WithoutSignInReadButDoNotWrite()
        {
            // With needsAuth false, listing collections still works, but creating one throws
            // AssetClientException.
            var client = new AssetClient(new AssetConfig(_services.BaseUrl), _services.Http, needsAuth: false);

            Assert.NotNull(await client.GetAllCollectionsAsync());
            await Assert.ThrowsAsync<AssetClientException>(() => client.CreateCollectionAsync("x", "X", "x"));
        }
    }
}
