/*
 * Uploads several chunks of one file in a single request, wrapping each chunk's stream and pairing
 * it with metadata holding its index and size.
 */
namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Collections.Generic;
    using System.Linq;
    using ObsaDex.CloudServices.Api.Apis.Upload;
    using ObsaDex.CloudServices.Api.Models;
    using ObsaDex.CloudServices.Api.SystemWrapper;

    internal class MultipleChunkBatch : IChunkBatch
    {
        private readonly IEnumerable<ChunkData> _chunkData;

        public MultipleChunkBatch(IEnumerable<ChunkData> chunkData)
        {
            _chunkData = chunkData;
        }

        /// <summary>
        /// Sums the chunk sizes, enumerating the chunks again on every read.
        /// </summary>
        public long Size => _chunkData.Sum(data => data.Size);

        public async Task UploadToAsync(IObsaDexStorageApi storageApi)
        {
            // We don't dispose the streams here, based on StreamContent's underlying parameter
            var uploadData = _chunkData.ToDictionary(
                chunkData => new ChunkMetadata { Index = chunkData.Index, SizeInBytes = chunkData.Size },
                chunkData => (IReadOnlyStreamWrap) new MemoryStreamWrap(chunkData.GetChunkStream()));

            // The streams are built before the try, so errors while reading chunk data are not
            // wrapped.
            try
            {
                // The first chunk's FileId is used for the whole batch; the batcher never produces
                // empty groups.
                string fileId = _chunkData.First().FileId;
                await storageApi.UploadFileChunkMultipleAsync(fileId, uploadData).ConfigureAwait(false);
            }
            catch (StorageApiException ex)
            {
                // Storage errors become UploadFailedException with the same message and the
                // original as the inner exception; other exceptions pass through unchanged.
                throw new UploadFailedException(ex.Message, ex);
            }
        }
    }
}
