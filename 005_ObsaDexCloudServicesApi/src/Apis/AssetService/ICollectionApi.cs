/*
 * Declares listing, creating and deleting the asset service's collections, where delete takes the
 * collection's name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models.AssetService;

namespace ObsaDex.CloudServices.Api.Apis.AssetService
{
    public interface ICollectionApi
    {
        Task<List<AssetCollection>> GetAllCollectionsAsync();

        Task CreateCollectionAsync(CreateCollectionRequest request);

        Task DeleteCollectionAsync(string name);
    }
}
