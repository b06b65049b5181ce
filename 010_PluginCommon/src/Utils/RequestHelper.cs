/*
 * Wraps one HttpClient for a plugin's web calls and sends each request through a WebRequestRetryer
 * that shares one cancellation token. DoRequestAsync keeps a list of requests in flight and a
 * signal that is set whenever that list empties. Dispose cancels the token, then releases the
 * client, token source and signal once in-flight requests finish or five seconds pass. After
 * Dispose every public method returns an empty string, null or nothing without sending.
 * Authentication is a bearer header on the client, so it applies to every later request.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;

namespace PluginCommon.Utils
{
    public sealed class RequestHelper : IRequestHelper
    {
        private readonly HttpClient _client;
        private readonly CancellationTokenSource _cancellationTokenSource;
        private readonly WebRequestRetryer _retryer;

        private bool _disposed = false;
        /// <summary>
        /// Holds the delegates of requests in flight; it is guarded by _activeRequestsLock together
        /// with the signal below.
        /// </summary>
        private readonly List<Func<Task>> _activeRequests = new List<Func<Task>>();
        private readonly object _activeRequestsLock = new object();
        /// <summary>
        /// The signal starts unset, so until some request has completed, Dispose takes the
        /// background path and waits the full timeout.
        /// </summary>
        private readonly ManualResetEvent _requestsAllFinishedSignal = new ManualResetEvent(false);

        public RequestHelper(ObsaDex.ExtensibilityFramework.Plugins.IPluginContext pluginContext = null, string errorTitle = "")
        {
            _client = new HttpClient();
            _cancellationTokenSource = new CancellationTokenSource();
            _retryer = new WebRequestRetryer(pluginContext, errorTitle);
        }

        public void Dispose()
        {
            if (_disposed)
            {
                return;
            }
            _disposed = true;

            // Cancelling first stops in-flight sends and retry back-offs, so the wait for pending
            // requests can end early.
            _cancellationTokenSource.Cancel();
            if (!_requestsAllFinishedSignal.WaitOne(0))
            {
                // While requests are still pending, resources are released on a pool thread so
                // Dispose does not block the caller.
                Task.Run(DisposeWhenReady);
            }
            else
            {
                DisposeWhenReady();
            }
        }

        public HttpClient GetHttpClient()
        {
            return _client;
        }

        // Used for handling error response from when sending a request
        public HttpResponseMessage LastHttpResponseMessageError { get; private set; }

        private void DisposeWhenReady()
        {
            _requestsAllFinishedSignal.WaitOne(5000);
            _requestsAllFinishedSignal?.Dispose();
            _cancellationTokenSource?.Dispose();
            _client?.Dispose();
        }

        public void ClearAuthentication()
        {
            if (_disposed)
            {
                return;
            }

            _client.DefaultRequestHeaders.Authorization = null;
        }

        public void AuthenticateRequests(Routines.Utils.SecureCredential accessToken)
        {
            if (_disposed)
            {
                return;
            }

            // The header is set only when none is present, so a new token takes effect only after
            // ClearAuthentication.
            if (_client.DefaultRequestHeaders.Authorization == null)
            {
                char[] decryptedToken = accessToken.GetDecryptedCredential();
                _client.DefaultRequestHeaders.Authorization = new System.Net.Http.Headers.AuthenticationHeaderValue("Bearer",
                    new string(decryptedToken));
                // The decrypted characters are cleared right after the header string is built.
                Routines.Utils.SecureCredential.ClearDecryptedCredential(decryptedToken);
            }
        }

        private async Task<HttpResponseMessage> DoRequestAsync(Func<Task<HttpResponseMessage>> request)
        {
            bool allRequestsFinished;
            lock (_activeRequestsLock)
            {
                // Reset and Add happen under the same lock as the removal below, so the signal
                // never shows finished while a request is still listed.
                _requestsAllFinishedSignal.Reset();
                _activeRequests.Add(request);
            }

            // The retryer returns null when cancelled or when retrying is given up, and callers
            // treat null as failure.
            HttpResponseMessage response = await _retryer.DoRequestAsync(request, _cancellationTokenSource.Token);

            lock (_activeRequestsLock)
            {
                _activeRequests.Remove(request);
                allRequestsFinished = _activeRequests.Count == 0;

                if (allRequestsFinished)
                {
                    _requestsAllFinishedSignal.Set();
                }
            }

            return response;
        }

        public async Task<string> SendPostRequestAsync(string endpoint, HttpContent content)
        {
            if (_disposed)
            {
                return string.Empty;
            }

            // Cleared before sending; on failure it holds the failed response, or null if no
            // response came back.
            LastHttpResponseMessageError = new HttpResponseMessage();
            var response = await DoRequestAsync(() => _client.PostAsync(endpoint, content, _cancellationTokenSource.Token));
            if (response?.IsSuccessStatusCode == true)
            {
                return await response.Content.ReadAsStringAsync();
            }
            else
            {
                LastHttpResponseMessageError = response;
                return string.Empty;
            }
        }

        public async Task<HttpResponseMessage> SendGetRequestResponseMessageAsync(string endpoint)
        {
            if (_disposed)
            {
                return null;
            }

            // Unlike the string methods, this returns the raw response and leaves
            // LastHttpResponseMessageError untouched.
            return await DoRequestAsync(() => _client.GetAsync(endpoint, _cancellationTokenSource.Token));
        }

        public async Task<string> SendGetRequestAsync(string endpoint)
        {
            if (_disposed)
            {
                return string.Empty;
            }

            LastHttpResponseMessageError = new HttpResponseMessage();
            var response = await DoRequestAsync(() => _client.GetAsync(endpoint, _cancellationTokenSource.Token));
            if (response?.IsSuccessStatusCode == true)
            {
                return await response.Content.ReadAsStringAsync();
            }
            else
            {
                LastHttpResponseMessageError = response;
                return string.Empty;
            }
        }

        public async Task<string> SendPutRequestAsync(string endpoint, byte[] bytes, long from, long to, long total)
        {
            if (_disposed)
            {
                return string.Empty;
            }

            var content = new ByteArrayContent(bytes);
            // Content-Range marks the chunk: from 0 to 999 with a total of 5000 sends the first
            // 1000 bytes.
            content.Headers.ContentRange = new System.Net.Http.Headers.ContentRangeHeaderValue(from, to, total);

            var response = await DoRequestAsync(() => _client.PutAsync(endpoint, content, _cancellationTokenSource.Token));

            if (response?.IsSuccessStatusCode == true)
            {
                return await response.Content.ReadAsStringAsync();
            }

            // A failure yields an empty string without recording LastHttpResponseMessageError.
            return string.Empty;
        }

        public async Task SendDeleteRequestAsync(string endpoint)
        {
            if (_disposed)
            {
                return;
            }

            await DoRequestAsync(() => _client.DeleteAsync(endpoint, _cancellationTokenSource.Token));
        }

        public async Task<System.IO.Stream> DownloadFileAsync(string endpoint, long from, long to)
        {
            if (_disposed)
            {
                return null;
            }

            var response = await DoRequestAsync(() =>
            {
                // A new HttpRequestMessage is built on every attempt because HttpClient refuses to
                // send the same message twice.
                var message = new HttpRequestMessage(HttpMethod.Get, endpoint);
                // Range is inclusive at both ends: from 0 to 1023 asks for 1024 bytes.
                message.Headers.Range = new System.Net.Http.Headers.RangeHeaderValue(from, to);
                return _client.SendAsync(message, _cancellationTokenSource.Token);
            });

            if (response?.IsSuccessStatusCode == true)
            {
                // Returns the body as a stream on success, or null on failure or cancellation.
                return await response.Content.ReadAsStreamAsync();
            }

            return null;
        }
    }
}
