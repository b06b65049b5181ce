/*
 * Declares reading a file's metadata for one id or many, setting one or more entries, and updating
 * the metadata from an XMP source.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public interface IFileMetadataApi
    {
        Task<MetadataResponse> GetAsync(string id);

        Task<List<MetadataResponse>> GetAsync(IEnumerable<string> ids);

        Task SetAsync(string id, MetadataEntry metadata);

        Task SetAsync(string id, IEnumerable<MetadataEntry> metadata);

        Task UpdateFromXmpAsync(string id, string xmpId);
    }
}
