/*
 * Declares uploading files to storage and managing them. One-call uploads send and complete a file
 * from a path or a stream, supporting-file uploads tie the new file to a parent file id and a
 * type, and events report progress and completion. Each upload form has overloads with and without
 * a CancellationToken. The remaining members cover metadata, ownership changes, copies, deletion
 * and creating a file from a url.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Upload;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.Api.SystemWrapper;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public interface IStorageClient
    {
        event EventHandler<UploadProgressEventArgs> UploadProgressChanged;

        event EventHandler<UploadCompletedEventArgs> UploadCompleted;

        Task<FileMetadata> UploadAndCompleteAsync(string filePath, IFile file);

        Task<FileMetadata> UploadAndCompleteAsync(string filePath, CancellationToken token, IFile file);

        Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName);

        Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName, CancellationToken token);

        /// <summary>
        /// Takes an existing storage file id, which the other stream overloads do not.
        /// </summary>
        Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName, CancellationToken token, string storageFileId);

        Task<FileMetadata> UploadAndCompleteSupportingFileAsync(string filePath, string parentFileId, string supportingFileType, IFile file);

        Task<FileMetadata> UploadAndCompleteSupportingFileAsync(string filePath, string parentFileId, string supportingFileType, CancellationToken token, IFile file);

        Task<FileMetadata> UploadAndCompleteSupportingFileAsync(Stream stream, string fileName, string parentFileId, string supportingFileType);

        Task<FileMetadata> UploadAndCompleteSupportingFileAsync(Stream stream, string fileName, string parentFileId, string supportingFileType, CancellationToken token);

        Task<NewResult> NewUploadAsync(string fileName);

        Task<NewResult> NewUploadAsync(NewUploadDetails uploadDetails);

        /// <summary>
        /// The stepwise path: UploadFileChunksAsync returns the ChunkMetadata list that
        /// CompleteAsync then takes as expectedChunks for the same storage file id.
        /// </summary>
        Task<List<ChunkMetadata>> UploadFileChunksAsync(Stream stream, string fileName, CancellationToken token, string storageFileId);

        Task<FileMetadata> CompleteAsync(string fileName, string storageFileId, List<ChunkMetadata> expectedChunks);

        Task<FileMetadata> ChangeFileOwnerAsync(string fileId, string newObsaDexId);

        Task<FileMetadata> GetFileMetadataAsync(string fileId);

        Task<FileMetadata> GetFileMetadataAsync(string fileId, DateTime expiryTime);

        /// <summary>
        /// There are three url overloads: by url alone, with a content type, or with a file name
        /// and content type; each returns a string.
        /// </summary>
        Task<string> CreateFileFromUrlAsync(string fileUrl);

        Task<string> CreateFileFromUrlAysnc(string fileUrl, string contentType);

        Task<string> CreateFileFromUrlAsync(string fileUrl, string fileName, string contentType);

        Task<string> CopyFileAsync(string existingFileId);

        Task DeleteFileAsync(string fileId);
    }
}
