using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models.AssetService;

namespace ObsaDex.CloudServices.Api.Apis.AssetService
{
    public interface IAssetApi
    {
        Task<Asset> GetAssetAsync(string collectionName, string assetKey);

        /// <summary>
        /// The assets of a collection; filter is an OData $filter expression, or null for all.
        /// </summary>
        Task<List<Asset>> GetAssetsInCollectionAsync(string collectionName, string filter);

        Task<Asset> CreateAssetAsync(CreateAssetRequest request);

        Task DeleteAssetAsync(string collectionName, string assetKey);
    }
}
