using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.Api.SystemWrapper;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    /// <summary>
    /// Api to manage Obsadex storage files
    /// </summary>
    public interface IObsaDexStorageApi
    {
        Task<NewResult> NewUploadAsync(NewUploadDetails newUploadDetails);

        Task<NewResult> NewUploadFromUrlAsync(NewUploadFromUrlDetails newUploadDetails);

        Task<FileMetadata> ChangeFileOwnerAsync(string fileId, string newObsaDexId);

        Task ProcessFileAsync(string id, string type, IDictionary<string, string> values);

        Task UploadFileChunkAsync(string id, long chunkIndex, IReadOnlyStreamWrap stream, int sizeInBytes);

        Task UploadFileChunkMultipleAsync(string id, IDictionary<ChunkMetadata, IReadOnlyStreamWrap> chunks);

        /// <summary>
        /// Gets the metadata of a file.
        /// </summary>
        Task<FileMetadata> GetFileMetadataAsync(string fileId);

        /// <summary>
        /// Gets the metadata of a file with a content uri that expires at the given time.
        /// </summary>
        Task<FileMetadata> GetFileMetadataAsync(string fileId, DateTime expiryTime);

        /// <summary>
        /// Completes an upload; throws MissingChunksException when the service lacks chunks.
        /// </summary>
        Task CompleteAsync(string id, List<ChunkMetadata> expectedChunks, ConflictHandlingMode conflictHandlingMode);

        /// <summary>
        /// Copies a file into a new one owned by the caller.
        /// </summary>
        Task<NewResult> CopyFileAsync(CopyFileDetails copyFileDetails);

        /// <summary>
        /// Deletes a file.
        /// </summary>
        Task DeleteFileAsync(string fileId);
    }
}
