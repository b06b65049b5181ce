using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
using ObsaDex.CloudServices.Api.Apis.Upload;
using ObsaDex.CloudServices.Api.MultiplexingHint;
using ObsaDex.CloudServices.Api.SystemWrapper;
using ChunkMetadata = ObsaDex.CloudServices.Api.Models.ChunkMetadata;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class StorageClient : IStorageClient
    {

        public const int MaxChunkSize = 4194304; // 4MB
        public const int DefaultNumUploadThreads = 4;
        public const int MaxNumChunksPerRequest = 16;
        public const int DefaultMaxQueuedChunks = 64;

        private int _chunkSize;
        private uint _chunksPerRequest = 1;
        private readonly ChunkUploader _chunkUploader;

        /// <summary>
        /// Set the size of the chunks that files are broken up in to before being uploaded to the storage service.
        /// </summary>
        public int ChunkSize
        {
            get { return _chunkSize; }
            set
            {
                if (value > MaxChunkSize)
                {
                    throw new ArgumentOutOfRangeException("value", string.Format("The max chunk size allowed is {0}",MaxChunkSize));
                }
                _chunkSize = value;
            }
        }

        /// <summary>
        /// Set max number of chunks queued (sitting in memory)
        /// </summary>
        public int MaxQueuedChunks { get; set; }

        /// <summary>
        /// Maximum number of simultaneous http requests per upload. This
        /// can be used to throttle down bandwidth usage.
        /// </summary>
        public int MaxConcurrentRequestsPerUpload { get; set; }

        /// <summary>
        /// How many chunk should we wrap in a single request to the storage server.
        /// Should only be used when the storage server used supports the matching 
        /// set of APIs on the matching version.
        /// </summary>
        public uint ChunksPerRequest {
            get { return _chunksPerRequest; }
            set
            {
                if (value == 0)
                {
                    throw new ArgumentException("Chunks per request cannot be 0.", "value");
                }
                if (value > MaxNumChunksPerRequest)
                {
                    throw new ArgumentException(string.Format("Chunks per request cannot exceed {0}", MaxNumChunksPerRequest), "value");
                }
                _chunksPerRequest = value;
            }
        }

        public IMultiplexingHint MultiplexingHint { get; set; }
        public string SharedStorageId { get; set; }
        public IObsaDexStorageApi StorageApi { get; set; }

        /// <summary>
        /// This event is triggered following each chunk upload providing the caller with information about the progress of the entire file upload
        /// This is useful for driving a progress bar in a calling application
        /// </summary>
        public event EventHandler<UploadProgressEventArgs> UploadProgressChanged;

        protected virtual void OnUploadProgressChanged(UploadProgressEventArgs e)
        {
            var handler = UploadProgressChanged;
            if (handler != null) handler(this, e);
        }

        /// <summary>
        /// This event is triggered when the file upload is complete
        /// </summary>
        public event EventHandler<UploadCompletedEventArgs> UploadCompleted;

        public StorageClient(HttpClient httpClient, IOauth2AccessTokenProvider accessTokenProvider, string storageApiBaseUrl = null, IRetryPrompt retryPrompt = null)
        {
            // Defaults:
            ChunkSize = StorageClient.MaxChunkSize;
            MaxQueuedChunks = DefaultMaxQueuedChunks;
            MaxConcurrentRequestsPerUpload = DefaultNumUploadThreads;

            if (accessTokenProvider == null)
            {
                throw new InvalidOperationException("AccessTokenProvider cannot be null");
            }

            storageApiBaseUrl = storageApiBaseUrl ?? ApiUrls.StorageBaseUrl;

            StorageApi = new ObsaDexStorageApi(accessTokenProvider, storageApiBaseUrl, httpClient);

            _chunkUploader = new ChunkUploader(StorageApi, retryPrompt);
        }

        /// <summary>
        /// Uploads a file to the storage service and sends a complete request.
        /// </summary>
        /// <param name="filePath">The file to upload</param>
        /// <param name="file"> System wrapper class </param>
        /// <returns>Metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteAsync(string filePath, IFile file)
        {
            return await UploadAndCompleteAsync(filePath, CancellationToken.None, file).ConfigureAwait(false);
        }


        public async Task<FileMetadata> UploadAndCompleteSupportingFileAsync(string filePath, string parentFileId, string supportingFileType, IFile file)
        {
            return await UploadAndCompleteSupportingFileAsync(filePath, parentFileId, supportingFileType, CancellationToken.None, file).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a file to the storage service and sends a complete request.
        /// </summary>
        /// <param name="filePath">The file to upload</param>
        /// <param name="token">A token to gracefully cancel the upload in progress</param>
        /// <param name="file">System wrapper class</param>
        /// <returns>A task that will return the metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteAsync(string filePath, CancellationToken token, IFile file)
        {
            if (await file.ExistsAsync(filePath).ConfigureAwait(false) == false)
            {
                throw new FileNotFoundException("Could not find file " + filePath + " to upload");
            }

            using (var fileStream = await file.OpenReadAsync(filePath).ConfigureAwait(false))
            {
                return await UploadAndCompleteAsync(fileStream, Path.GetFileName(filePath), token).ConfigureAwait(false);
            }
        }

        public async Task<FileMetadata> UploadAndCompleteSupportingFileAsync(string filePath, string parentFileId, string supportingFileType, CancellationToken token, IFile file)
        {
            return await UploadSupportingFilePrivateAsync(filePath, parentFileId, supportingFileType, token, file).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a file to the storage service and sends a complete request.
        /// </summary>
        /// <param name="stream">The file stream to upload</param>
        /// <param name="fileName">The name of the file to upload</param>
        /// <returns>Metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName)
        {
            return await UploadAndCompleteAsync(stream, fileName, CancellationToken.None).ConfigureAwait(false);
        }

        /// <param name="stream">The file stream to upload</param>
        /// <param name="fileName">The name of the file to upload</param>
        /// <param name="parentFileId">The ID of the parent file</param>
        /// <param name="supportingFileType">The type of supporting file</param>
        /// <returns>Metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteSupportingFileAsync(Stream stream, string fileName, string parentFileId, string supportingFileType)
        {
            return await UploadAndCompleteSupportingFileAsync(stream, fileName, parentFileId, supportingFileType, CancellationToken.None).ConfigureAwait(false);
        }

        /// <summary>
        /// Uploads a file to the storage service and sends a complete request.
        /// </summary>
        /// <param name="stream">The file stream to upload</param>
        /// <param name="fileName">The name of the file to upload</param>
        /// <param name="token">A token to gracefully cancel the upload in progress</param>
        /// <returns>A task that will return the metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName, CancellationToken token)
        {
            return await UploadPrivateAsync(stream, fileName, token).ConfigureAwait(false);
        }

        /// <param name="stream">The file stream to upload</param>
        /// <param name="fileName">The name of the file to upload</param>
        /// <param name="token">A token to gracefully cancel the upload in progress</param>
        /// <param name="parentFileId">The ID of the parent file</param>
        /// <param name="supportingFileType">The type of supporting file</param>
        /// <returns>A task that will return the metadata of the completed file upload</returns>
        public async Task<FileMetadata> UploadAndCompleteSupportingFileAsync(Stream stream, string fileName, string parentFileId, string supportingFileType, CancellationToken token)
        {
            return await UploadSupportingFilePrivateAsync(stream, fileName, parentFileId, supportingFileType, token).ConfigureAwait(false);
        }

        private async Task<FileMetadata> UploadSupportingFilePrivateAsync(string filePath, string parentFileId, string supportingFileType, CancellationToken token, IFile file)
        {
            if (await file.ExistsAsync(filePath).ConfigureAwait(false) == false)
            {
                throw new FileNotFoundException("Could not find file " + filePath + " to upload");
            }

            using (var fileStream = await file.OpenReadAsync(filePath).ConfigureAwait(false))
            {
                return await UploadSupportingFilePrivateAsync(fileStream, Path.GetFileName(filePath), parentFileId, supportingFileType, token).ConfigureAwait(false);
            }
        }

        private async Task<FileMetadata> UploadPrivateAsync(Stream stream, string fileName, CancellationToken token)
        {
            var newUploadDetails = CreateNewUploadDetails(fileName);
            return await UploadAndCompleteAsync(stream, fileName, token, newUploadDetails).ConfigureAwait(false);
        }

        private async Task<FileMetadata> UploadSupportingFilePrivateAsync(Stream stream, string fileName, string parentFileId, string supportingFileType, CancellationToken token)
        {
            var newUploadDetails = new NewUploadDetails(fileName, parentFileId, supportingFileType)
            {
                MultiplexingHint = MultiplexingHint,
                SharedStorageId = SharedStorageId,
            };
            return await UploadAndCompleteAsync(stream, fileName, token, newUploadDetails).ConfigureAwait(false);
        }

        public async Task<NewResult> NewUploadAsync(string fileName)
        {
            return await NewUploadAsync(CreateNewUploadDetails(fileName)).ConfigureAwait(false);
        }

        public async Task<NewResult> NewUploadAsync(NewUploadDetails uploadDetails)
        {
            return await StorageApi.NewUploadAsync(uploadDetails).ConfigureAwait(false);
        }

        private NewUploadDetails CreateNewUploadDetails(string fileName)
        {
            if (string.IsNullOrWhiteSpace(fileName))
                throw new ArgumentException("File name was null or whitespace.");
            return new NewUploadDetails(fileName)
            {
                MultiplexingHint = MultiplexingHint,
                SharedStorageId = SharedStorageId
            };
        }

        private async Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName, CancellationToken token, NewUploadDetails uploadDetails)
        {
            var newResult = await NewUploadAsync(uploadDetails).ConfigureAwait(false);
            string storageFileId = newResult.FileId;
            return await UploadAndCompleteAsync(stream, fileName, token, storageFileId).ConfigureAwait(false);
        }

        public async Task<List<ChunkMetadata>> UploadFileChunksAsync(Stream stream, string fileName, CancellationToken token, string storageFileId)
        {
            if (stream.CanRead == false || stream.CanSeek == false)
            {
                throw new ArgumentException("Unsupported stream type given.");
            }

            long totalBytes = stream.Length;

            OnUploadProgressChanged(new UploadProgressEventArgs(fileName, totalBytes, 0));

            var chunkCalculator = new ExpectedChunkCalculator(ChunkSize);
            var expectedChunks = chunkCalculator.Calculate(totalBytes);

            await UploadChunksAsync(storageFileId, stream, expectedChunks, fileName, totalBytes, token).ConfigureAwait(false);

            // The caller needs to know what the chunk data was so that it can keep track of the uploaded chunks in case it has to recover from an error
            // by starting at the next chunk without having to ask the storage service for what it had, we send a copy of the expected chunks back to the caller:
            return expectedChunks;
        }

        public async Task<FileMetadata> CompleteAsync(string fileName, string storageFileId, List<ChunkMetadata> expectedChunks)
        {
            UploadCompletedEventArgs uploadCompleteArgs = new UploadCompletedEventArgs(fileName);

            await StorageApi.CompleteAsync(storageFileId, expectedChunks, ConflictHandlingMode.ForceReUpload).ConfigureAwait(false);

            OnUploadComplete(uploadCompleteArgs);

            var fileMetadata = await GetFileMetadataAsync(storageFileId).ConfigureAwait(false);

            return fileMetadata;
        }

        public async Task<FileMetadata> UploadAndCompleteAsync(Stream stream, string fileName, CancellationToken token, string storageFileId)
        {
            var expectedChunks = await UploadFileChunksAsync(stream, fileName, token, storageFileId).ConfigureAwait(false);

            return await CompleteAsync(fileName, storageFileId, expectedChunks).ConfigureAwait(false);
        }

        protected virtual void OnUploadComplete(UploadCompletedEventArgs e)
        {
            var handler = UploadCompleted;
            if (handler != null) handler(this, e);
        }

        public async Task<FileMetadata> ChangeFileOwnerAsync(string fileId, string newObsaDexId)
        {
            if (string.IsNullOrWhiteSpace(fileId))
                throw new ArgumentException("FileId cannot be null or whitespace.", "fileId");

            if (string.IsNullOrWhiteSpace(newObsaDexId))
                throw new ArgumentException("NewObsaDexId cannot be null or whitespace.", "newObsaDexId");

            return await StorageApi.ChangeFileOwnerAsync(fileId, newObsaDexId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the metadata of a file
        /// </summary>
        /// <param name="fileId">The storage file id of the file.</param>
        /// <returns>A task that will return the metadata of a file</returns>
        public async Task<FileMetadata> GetFileMetadataAsync(string fileId)
        {
            if (fileId == null)
                throw new ArgumentNullException("fileId", "FileId cannot be null.");

            return await StorageApi.GetFileMetadataAsync(fileId).ConfigureAwait(false);
        }

        /// <summary>
        /// Gets the metadata of a file with a temporary access key for downloading the file
        /// </summary>
        /// <param name="fileId">The file ID of the storage file.</param>
        /// <param name="expiryTime"> the date time that the access key should expire at</param>
        public async Task<FileMetadata> GetFileMetadataAsync(string fileId, DateTime expiryTime)
        {
            if (fileId == null)
                throw new ArgumentNullException("fileId", "FileId cannot be null.");

            return await StorageApi.GetFileMetadataAsync(fileId, expiryTime).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new storage file from an HTTP URL, and returns a storage file id
        /// </summary>
        /// <param name="fileUrl">The HTTP endpoint to copy the file from</param>
        /// <returns>A task that will return the storage file ID</returns>
        public async Task<string> CreateFileFromUrlAsync(string fileUrl)
        {
            return await CreateFileFromUrlAsync(fileUrl, string.Empty, string.Empty).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new storage file from an HTTP URL, and returns a storage file id
        /// </summary>
        /// <param name="fileUrl">The HTTP endpoint to copy the file from</param>
        /// <param name="contentType">The content type of the file that we're copying.</param>
        /// <returns>A task that will return the storage file ID</returns>
        public async Task<string> CreateFileFromUrlAysnc(string fileUrl, string contentType)
        {
            return await CreateFileFromUrlAsync(fileUrl, string.Empty, contentType).ConfigureAwait(false);
        }

        /// <summary>
        /// Creates a new storage file from an HTTP URL, and returns a storage file id
        /// </summary>
        /// <param name="fileUrl">The HTTP endpoint to copy the file from</param>
        /// <param name="fileName">The name of the file that we are copying.</param>
        /// <param name="contentType">The content type of the file that we're copying.</param>
        /// <returns>A task that will return the storage file ID</returns>
        public async Task<string> CreateFileFromUrlAsync(string fileUrl, string fileName, string contentType)
        {
            Uri fileUri;

            if (Uri.TryCreate(fileUrl, UriKind.Absolute, out fileUri) == false)
            {
                throw new ArgumentException("fileUrl must be a valid URI.", "fileUrl");
            }

            var result = await StorageApi.NewUploadFromUrlAsync(new NewUploadFromUrlDetails()
            {
                FileUrl = fileUrl,
                MultiplexingHint = MultiplexingHint,
                ContentType = contentType,
                FileName = fileName
            }).ConfigureAwait(false);

            return result.FileId;
        }

        /// <summary>
        /// Copies an existing file into a new file that is owned by the caller
        /// </summary>
        /// <param name="existingFileId">The ID of the file to copy</param>
        /// <returns>A task that will return a string containing the new file ID</returns>
        public async Task<string> CopyFileAsync(string existingFileId)
        {
            var result = await StorageApi.CopyFileAsync(new CopyFileDetails()
            {
                ExistingFileId = existingFileId
            }).ConfigureAwait(false);
            return result.FileId;
        }

        /// <summary>
        /// Deletes a storage file.
        /// </summary>
        /// <param name="fileId">The id of the file to delete.</param>
        public async Task DeleteFileAsync(string fileId)
        {
            if (fileId == null || fileId.Trim().Length == 0)
                throw new ArgumentException("FileId cannot be null or whitespace.", "fileId");
            await StorageApi.DeleteFileAsync(fileId).ConfigureAwait(false);
        }

        private async Task UploadChunksAsync(string fileId, Stream stream, IEnumerable<ChunkMetadata> chunks, string filename, long totalBytes, CancellationToken token)
        {
            var chunkBatcher = new ChunkBatcher(ChunksPerRequest);

            var batches = chunkBatcher.PartitionChunksIntoBatches(
                chunks.Select(chunkMetaData => ReadChunkFromStream(fileId, stream, chunkMetaData)));

            var throttlingSemaphore = new SemaphoreSlim(MaxConcurrentRequestsPerUpload);
            var tasks = new List<Task>();

            try
            {
                _chunkUploader.Reset();

                bool userCancelledUpload = false;
                Exception uploadException = null;

                var bytesSent = 0L;
                var batchIndex = -1;

                foreach (var batch in batches)
                {
                    token.ThrowIfCancellationRequested();

                    await throttlingSemaphore.WaitAsync(token).ConfigureAwait(false);

                    if (userCancelledUpload)
                    {
                        throw new OperationCanceledException();
                    }
                    if (uploadException != null)
                    {
                        throw uploadException;
                    }

                    var localBatch = batch;
                    var batchIdx = ++batchIndex;

                    // Capture a local reference for the task to release
                    var semaphore = throttlingSemaphore;
                    var task = Task.Run(async () =>
                        {
                            try
                            {
                                await _chunkUploader.UploadChunkAsync(localBatch, batchIdx, token).ConfigureAwait(false);
                            }
                            catch (OperationCanceledException)
                            {
                                userCancelledUpload = true;
                            }
                            catch (Exception e)
                            {
                                uploadException = e;
                            }
                            finally
                            {
                                semaphore.Release();
                            }

                        }, token);
                    tasks.Add(task);

                    bytesSent += batch.Size;

                    OnUploadProgressChanged(new UploadProgressEventArgs(filename, totalBytes, bytesSent));
                }
                await Task.WhenAll(tasks).ConfigureAwait(false);

                if (userCancelledUpload)
                {
                    throw new OperationCanceledException();
                }
                if (uploadException != null)
                {
                    throw uploadException;
                }
            }
            finally
            {
                // Dispose only once every started batch task has released the semaphore
                Task.WhenAll(tasks).ContinueWith(_ => throttlingSemaphore.Dispose());
            }
        }

        private ChunkData ReadChunkFromStream(string fileId, Stream stream, ChunkMetadata chunkMetadata)
        {
            long pos = (long)chunkMetadata.Index * ChunkSize;
            stream.Seek(pos, SeekOrigin.Begin);
            byte[] bytes = ReadBytes(stream, chunkMetadata.SizeInBytes);
            return new ChunkData(fileId, chunkMetadata.Index, bytes);
        }

        private static byte[] ReadBytes(Stream stream, int bytes)
        {
            var buffer = new byte[bytes];
            var bytesRead = 0;

            while (bytesRead < bytes)
            {
                var newReadCount = stream.Read(buffer, bytesRead, bytes - bytesRead);
                if (newReadCount == 0)
                {
                    throw new ArgumentException(string.Format(
                        "Expected stream to contain {0} more bytes, but hit end of stream after {1} bytes",
                        bytes, bytesRead));
                }
                bytesRead += newReadCount;
            }

            return buffer;
        }
    }
}
