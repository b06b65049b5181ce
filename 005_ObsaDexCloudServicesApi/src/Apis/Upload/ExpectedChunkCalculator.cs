/*
 * Splits a total byte count into indexed chunk descriptors of a fixed size, with the last chunk
 * holding whatever remains.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObsaDex.CloudServices.Api.Models;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class ExpectedChunkCalculator
    {
        private readonly int _chunkSize;

        public ExpectedChunkCalculator(int chunkSize)
        {
            _chunkSize = chunkSize;
        }

        public List<ChunkMetadata> Calculate(long totalBytes)
        {
            // With a chunk size of 4 and 10 bytes, the ceiling of 2.5 gives 3 chunks of 4, 4 and 2
            // bytes, because bytesLeft drops from 10 to 6 to 2 as ToList enumerates in order. Zero
            // bytes gives an empty list.
            int chunkCount = (int)Math.Ceiling((double)totalBytes / _chunkSize);
            long bytesLeft = totalBytes;
            return Enumerable.Range(0, chunkCount).Select(chunkIndex =>
            {
                var chunk = new ChunkMetadata()
                {
                    Index = chunkIndex,
                    SizeInBytes = (int)Math.Min(bytesLeft, _chunkSize)
                };
                bytesLeft -= _chunkSize;
                return chunk;
            }
            ).ToList();
        }
    }
}
