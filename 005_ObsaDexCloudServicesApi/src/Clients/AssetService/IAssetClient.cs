/*
 * Declares a higher-level asset client that takes plain arguments: collections by name, title and
 * description, and assets by collection and key, with an optional OData filter and a dated content
 * asset.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models.AssetService;

namespace ObsaDex.CloudServices.Api.Clients.AssetService
{
    public interface IAssetClient
    {
        Task<List<AssetCollection>> GetAllCollectionsAsync();

        Task CreateCollectionAsync(string name, string title, string description);

        Task DeleteCollectionAsync(string name);

        Task<Asset> GetAssetAsync(string collectionName, string assetKey);

        Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName);

        Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName, string filter);

        Task<Asset> CreateAssetAsync(string collectionName, string assetName, DateTime startDate, DateTime endDate, string content);

        Task DeleteAssetAsync(string collectionName, string assetKey);
    }
}
