/*
 * Holds one chunk's bytes together with its file id and index. Size is the array length, and each
 * GetChunkStream call wraps the same array in a new MemoryStream with its own position.
 */
using System.IO;


namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    internal class ChunkData
    {
        private readonly byte[] _chunkBytes;
        public ChunkData(string fileId, long index, byte[] chunkBytes)
        {
            FileId = fileId;
            Index = index;
            _chunkBytes = chunkBytes;
        }

        public string FileId { get; private set; }

        public int Size => _chunkBytes.Length;
        public long Index { get; private set; }

        public Stream GetChunkStream()
        {
            return new MemoryStream(_chunkBytes);
        }
    }
}
