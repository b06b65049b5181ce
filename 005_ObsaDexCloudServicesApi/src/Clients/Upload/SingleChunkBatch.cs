/*
 * Uploads one chunk in its own request, sending its file id, index, stream and size to the storage
 * API.
 */
namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using Apis.Upload;
    using Models;
    using SystemWrapper;

    internal class SingleChunkBatch : IChunkBatch
    {
        private readonly ChunkData _chunkData;

        public SingleChunkBatch(ChunkData chunkData)
        {
            _chunkData = chunkData;
        }

        public long Size => _chunkData.Size;

        public async Task UploadToAsync(IObsaDexStorageApi storageApi)
        {
            try
            {
                // We don't dispose the streams here, based on StreamContent's underlying parameter
                var content = new MemoryStreamWrap(_chunkData.GetChunkStream());

                await storageApi.UploadFileChunkAsync(_chunkData.FileId, _chunkData.Index, content, _chunkData.Size).ConfigureAwait(false);
            }
            catch (StorageApiException ex)
            {
                // Storage errors are rethrown as UploadFailedException with the original inside;
                // other exceptions pass through unchanged, so ChunkUploader still sees
                // HttpRequestException and TaskCanceledException.
                throw new UploadFailedException(ex.Message, ex);
            }
        }
    }
}
