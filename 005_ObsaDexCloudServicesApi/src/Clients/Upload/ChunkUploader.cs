/*
 * Uploads batches with retries, sharing retry state across all batches of an upload that may run
 * at the same time. Network failures and timeouts are retried after growing delays. On the last
 * allowed try, a single batch at a time asks the user through IRetryPrompt whether to continue.
 * The answer and the raised try limit stay shared afterwards, so Reset must run before a new
 * upload.
 */
namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    using System;
    using System.Net.Http;
    using System.Threading;
    using System.Threading.Tasks;
    using Apis.Upload;

    internal sealed class ChunkUploader
    {
        private const int _defaultUploadRetries = 5;

        private readonly IObsaDexStorageApi _storageApi;
        private readonly IRetryPrompt _retryPrompt;

        private readonly object _batchLock = new object();

        /// <summary>
        /// A value of -1 means no batch is prompting; otherwise this holds the index of the batch
        /// that owns the prompt until that batch succeeds.
        /// </summary>
        private int _promptingBatchIndex = -1;
        private int _uploadRetries = _defaultUploadRetries;
        private bool _userCancelled;

        public ChunkUploader(IObsaDexStorageApi storageApi, IRetryPrompt retryPrompt)
        {
            _storageApi = storageApi;
            _retryPrompt = retryPrompt;
        }

        public void Reset()
        {
            _uploadRetries = _defaultUploadRetries;
            _userCancelled = false;
            _promptingBatchIndex = -1;
        }

        public async Task UploadChunkAsync(IChunkBatch batch, int batchIndex, CancellationToken token)
        {
            int numberOfUploadTries = 0;

            // Delays are (2 << tries) seconds, so with the default limit of 5 they are 2, 4, 8 and
            // 16 s after tries 0 to 3, and try 4 prompts.
            while (numberOfUploadTries < _uploadRetries)
            {
                try
                {
                    await batch.UploadToAsync(_storageApi).ConfigureAwait(false);

                    lock (_batchLock)
                    {
                        // Clear the prompting state since the upload was succesful
                        if (_promptingBatchIndex == batchIndex)
                        {
                            _promptingBatchIndex = -1;
                        }
                    }

                    break;
                }
                catch (Exception exception) when (exception is HttpRequestException || exception is TaskCanceledException)
                {
                    // A cancelled token or an earlier refusal ends the upload with
                    // OperationCanceledException instead of another retry.
                    ThrowIfUserCancelled(token);

                    // Failures never simply use up the count, because the last try always either
                    // throws or restarts the count.
                    if (numberOfUploadTries == _uploadRetries - 1)
                    {
                        lock (_batchLock)
                        {
                            // Ensure only a single upload will prompt at a given point in time,
                            // in case multiple uploads were forced back into a prompting
                            // state since timeouts occurred together
                            if (_promptingBatchIndex == -1 || _promptingBatchIndex == batchIndex)
                            {
                                _promptingBatchIndex = batchIndex;

                                // If the IRetryPrompt wasn't provided, rethrow the exception
                                // so consumers are aware an error has occured.
                                if (_retryPrompt == null)
                                {
                                    throw;
                                }

                                // Prompt the user to retry and cancel this and
                                // all subsequent upload attempts if they chose not to retry.
                                _userCancelled = _retryPrompt?.ShouldKeepRetrying() == false;

                                // Give the upload a few more attempts after the user clicked "retry"
                                _uploadRetries = _defaultUploadRetries + 1;
                            }
                        }

                        // Batches that waited on the lock while another batch was prompting also
                        // arrive here and follow that answer.
                        ThrowIfUserCancelled(token);

                        // Reset the number of tries since the user cnanged it to retry
                        numberOfUploadTries = 0;
                    }
                    else
                    {
                        // Delay before trying again with exponential backoff
                        await Task.Delay((2 << numberOfUploadTries) * 1000, token).ConfigureAwait(false);
                    }
                }

                // After a prompt the count goes from 0 to 1 here, so with the limit at 6 a batch
                // gets tries 1 to 5, five more attempts, before it prompts again.
                numberOfUploadTries++;
            }
        }

        /// <summary>
        /// Called both before a retry and after a prompt, so one refusal stops every batch that
        /// fails later.
        /// </summary>
        private void ThrowIfUserCancelled(CancellationToken token)
        {
            if (_userCancelled || token.IsCancellationRequested)
            {
                throw new OperationCanceledException();
            }
        }
    }
}
