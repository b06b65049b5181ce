/*
 * Retries an HTTP request up to five times with exponential back-off. After that it asks the user,
 * through a Retry/Cancel message box, whether to start another round of five. When several
 * requests fail at once, only one thread, recorded in _masterThreadId, shows the box; the others
 * wait on the lock and then follow the same _shouldRetry answer. Cancelling through the token ends
 * everything with a null result.
 */
using System;
using System.Globalization;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using ObsaDex.ExtensibilityFramework.Plugins;
using PluginResources = CommonManagedRes.PluginResources;
using PluginCommon.UI;

namespace PluginCommon.Utils
{
    public sealed class WebRequestRetryer
    {
        private const int _maxRetries = 5;
        private readonly IPluginContext _pluginContext;
        private readonly string _errorTitle;
        private bool _shouldRetry;
        private readonly object _threadLock = new object();
        /// <summary>
        /// -1 means no thread owns the error prompt; the owner resets it after a success or after
        /// giving up.
        /// </summary>
        private int _masterThreadId = -1;

        public WebRequestRetryer(IPluginContext pluginContext = null, string errorTitle = "")
        {
            _pluginContext = pluginContext;
            _errorTitle = errorTitle;
        }

        public async Task<HttpResponseMessage> DoRequestAsync(Func<Task<HttpResponseMessage>> request, CancellationToken cancelToken)
        {
            for (int iTry = 0; iTry < _maxRetries; iTry++)
            {
                bool isLastTry = (iTry == _maxRetries - 1);
                try
                {
                    var response = await request().ConfigureAwait(false);
                    if (_masterThreadId == Environment.CurrentManagedThreadId)
                    {
                        _masterThreadId = -1;
                    }

                    return response;
                }
                catch (HttpRequestException)
                {
                    if (!isLastTry)
                    {
                        // The delay is 2^iTry seconds plus up to one random second: 1-2 s after
                        // the first failure, up to 8-9 s after the fourth. ContinueWith swallows
                        // the cancellation, so the check below handles it.
                        await Task.Delay(((1 << iTry) * 1000) + new Random().Next(1001), cancelToken).ContinueWith(_ => { }, TaskScheduler.Default).ConfigureAwait(false);
                    }
                }
                catch (TaskCanceledException)
                {
                    // A TaskCanceledException caused by the token itself is not retried.
                    if (!cancelToken.IsCancellationRequested && !isLastTry)
                    {
                        // Sometimes the exception is TaskCanceledException instead of HttpRequestException.
                        // See: https://github.com/dotnet/corefx/issues/20296
                        await Task.Delay(((1 << iTry) * 1000) + new Random().Next(1001), cancelToken).ContinueWith(_ => { }, TaskScheduler.Default).ConfigureAwait(false);
                    }
                }
                catch
                {
                    // Unknown exception, don't retry.
                    isLastTry = true;
                }

                // This is checked after every failure, so a cancelled token returns null without
                // showing the prompt.
                if (cancelToken.IsCancellationRequested)
                {
                    return null;
                }

                // Reached after the fifth failure or after any other exception type. Setting iTry
                // to -1 makes the loop restart at 0 for five more attempts.
                if (isLastTry)
                {
                    ShowOrWaitForErrorMessageBox();
                    if (_shouldRetry)
                    {
                        iTry = -1;
                    }
                    else
                    {
                        if (_masterThreadId == Environment.CurrentManagedThreadId)
                        {
                            _masterThreadId = -1;
                        }

                        return null;
                    }
                }
            }

            return null;
        }

        private void ShowOrWaitForErrorMessageBox()
        {
            lock (_threadLock)
            {
                // The lock is held while the box is shown, so other failing threads block here and
                // then return, reusing the owner's _shouldRetry.
                if (_masterThreadId != -1 && _masterThreadId != Environment.CurrentManagedThreadId)
                {
                    return; // Some other thread will handle this error
                }

                _masterThreadId = Environment.CurrentManagedThreadId;

                // Without a plugin context nobody can be asked, so the request is given up.
                if (_pluginContext == null)
                {
                    _shouldRetry = false;
                    return;
                }

                var result = Application.Current.Dispatcher.Invoke(() => PluginMessageBoxWrapper.ShowModal(
                    _pluginContext.GetParentWindowHwnd(),
                    _errorTitle,
                    string.Format(CultureInfo.InvariantCulture, PluginResources.ErrorConnectingToServerHeader,
                        _pluginContext.GetProductDisplayName()),
                    PluginResources.ErrorConnectingToServerBody,
                    DataTypes.MessageBoxImageType.Warning,
                    PluginResources.ButtonTextRetry,
                    PluginResources.ButtonTextCancel));
                // Only the first button, Retry, means try again; Cancel or closing the box gives
                // up.
                _shouldRetry = (result == PluginDialogResult.FirstButtonPressed);
            }
        }
    }
}
