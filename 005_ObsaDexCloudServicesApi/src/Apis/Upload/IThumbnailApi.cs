/*
 * Declares creating thumbnails of a storage file, one or many per call, and getting an existing
 * thumbnail by file id, folder and file name.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
	public interface IThumbnailApi
	{
		Task<IThumbnail> CreateThumbnailAsync(string fileId, ThumbnailRequestInfo thumbnailRequestInfo);

		Task<IEnumerable<IThumbnail>> CreateThumbnailsAsync(string fileId, IEnumerable<ThumbnailRequestInfo> thumbnailRequests);

		Task<IEnumerable<IThumbnail>> CreateThumbnailsAsync(ThumbnailRequest thumbnailRequest);

		Task<IThumbnail> GetThumbnailAsync(string fileId, string folder, string fileName);
	}
}
