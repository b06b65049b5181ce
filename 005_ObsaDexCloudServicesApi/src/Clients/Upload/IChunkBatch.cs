namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using Apis.Upload;

    /// <summary>
    /// Chunks of one file that go up in one request.
    /// </summary>
    internal interface IChunkBatch
    {
        long Size { get; }

        Task UploadToAsync(IObsaDexStorageApi storageApi);
    }

    internal interface IChunkBatcher
    {
        IEnumerable<IChunkBatch> PartitionChunksIntoBatches(IEnumerable<ChunkData> chunkData);
    }
}
