/*
 * Splits a file's chunks into upload batches of a fixed size.
 */
namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    using System.Collections.Generic;
    using System.Linq;
    using Apis.Upload;

    internal class ChunkBatcher : IChunkBatcher
    {
        private readonly uint _chunksPerRequest;

        public ChunkBatcher(uint chunksPerRequest)
        {
            _chunksPerRequest = chunksPerRequest;
        }

        public IEnumerable<IChunkBatch> PartitionChunksIntoBatches(IEnumerable<ChunkData> chunkData)
        {
            // With one chunk per request, each chunk gets its own SingleChunkBatch.
            if (_chunksPerRequest == 1)
            {
                return chunkData.Select(chunk => new SingleChunkBatch((chunk)));
            }
            else
            {
                // Groups chunks by index divided by the batch size, so five chunks at two per
                // request give groups of 2, 2 and 1; the result is lazy and is regrouped each time
                // it is enumerated.
                return chunkData.Select(
                            (data, index) => new { ChunkIndex = index, Chunk = data })
                        .GroupBy(intermediary => intermediary.ChunkIndex / _chunksPerRequest)
                        .Select(grouping => new MultipleChunkBatch(grouping.Select(intermediary => intermediary.Chunk)));
            }
        }
    }
}
