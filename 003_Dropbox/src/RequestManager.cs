/*
 * Runs Dropbox API calls with retries: it backs off when an HttpRequestException is thrown and,
 * once the attempts run out, asks the user whether to keep trying. All state is static and shared
 * across threads. _masterThreadId records which thread owns the error prompt, and _shouldRetry
 * holds the last answer, which other waiting threads reuse. SetPluginContext must be called before
 * a prompt can be shown, and Reset clears the owner and the answer.
 */
using System;
using System.Net.Http;
using System.Threading;
using System.Windows;
using PluginCommon.DataTypes;
using Dropbox.Api;
using PluginCommon.UI;
using PluginCommon.Utils;
using ObsaDex.ExtensibilityFramework.Plugins;
using CommonManagedRes;

namespace Dropbox
{

        #region Request managerasd
        
        internal static class RequestManager
        {
            /// <summary>
            /// Attempts per round before the prompt; failures at i = 0 to 3 sleep about 1, 2, 4 and
            /// 8 seconds.
            /// </summary>
            private const int _maxRetries = 4;
            private static bool _shouldRetry;
            private static IPluginContext _pluginContext;
            /// <summary>
            /// -1 means no thread owns the error prompt; otherwise it holds the managed thread id
            /// of the thread that showed it.
            /// </summary>
            private static int _masterThreadId = -1;
            private static readonly object ThreadLock = new object();

            public static void SetPluginContext( IPluginContext pluginContext )
            {
                _pluginContext = pluginContext;
            }

            public static void Reset()
            {
                _masterThreadId = -1;
                _shouldRetry = false;
            }

            /// <summary>
            /// Wraps the execution of an Api request on Dropbox and ensures retry behavior
            /// in the event of an error caused by connection issues. In the event of other
            /// exception types (i.e., user input), bubbles the exception upwards.
            /// </summary>
            public static bool DoRequest( Action request )
            {
                bool retVal = ExecuteRequest( request );
                // Only the owning thread releases the prompt, so a later failure on any thread can
                // show it again; _shouldRetry keeps its value until Reset or the next prompt.
                if ( _masterThreadId == Environment.CurrentManagedThreadId )
                {
                    _masterThreadId = -1;
                }
                return retVal;
            }

            /// <summary>
            /// Returns true as soon as request runs without throwing. An exception that IsType
            /// reports as DropboxException, or one for which MeetsCriteria holds with the
            /// generic-type test, ends at once with false and no prompt. HttpRequestException is
            /// retried after a backoff, and any other exception goes straight to the prompt.
            /// </summary>
            private static bool ExecuteRequest(Action request)
            {
                for ( int i = 0; i < _maxRetries; i++ )
                {
                    // Marks the last attempt of this round; a non-HTTP exception also sets it
                    // below, so the prompt comes without more attempts.
                    bool shouldExitLoop = i == ( _maxRetries - 1 );

                    try
                    {
                        request();
                        return true;
                    }
                    // Don't retry on these exception types, as they can't possibly be solved
                    // with a retry of the request and are fatal failures
                    catch ( Exception e )
                    {
                        var nonRetryableErrorTypes = e.IsType<DropboxException>() ||
                                                     e.MeetsCriteria( x => x.GetType().IsGenericType );
                        // These serious exceptions can't (at this time) be solved with retrys
                        if ( nonRetryableErrorTypes )
                        {
                            return false;
                        }
                        
                        // Retry logic. Ensure we wait some amount of time before retrying
                        // in order to give the local network app time to respond
                        if ( e.IsType<HttpRequestException>() )
                        {
                            var random = new Random();
                            // For example, at i = 2 this sleeps 4000 ms plus 0 to 1000 ms of
                            // jitter.
                            Thread.Sleep( ( ( 1 << i ) * 1000 ) + random.Next( 1001 ) ); // exponential backoff w/ jitter
                        }
                        else
                        {
                            shouldExitLoop = true;
                        }
                    }

                    if ( shouldExitLoop )
                    {
                        ShowOrWaitForErrorMessageBox();
                        if ( _shouldRetry )
                        {
                            // Restarts the round. The loop's i++ runs next, so the following
                            // attempt uses i = 1, with a backoff of about 2 seconds, and three
                            // attempts remain before the next prompt.
                            i = 0;
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
                return false;
            }

            private static void ShowOrWaitForErrorMessageBox()
            {
                // Lock to ensure only one thread can try to access ShowOrWaitForErrorMessageBox at a time
                // The master thread will show the message box, while other threads will wait
                lock ( ThreadLock )
                {
                    // Only the first thread to fail, or the owner itself, shows the prompt. Other
                    // threads block on the lock while the owner's dialog is open, then return and
                    // use the owner's _shouldRetry answer.
                    if ( _masterThreadId == -1 || _masterThreadId == Environment.CurrentManagedThreadId )
                    {
                        _masterThreadId = Environment.CurrentManagedThreadId;
                        // When DropboxOutput.HasOpenWindow returns false, no prompt is shown and
                        // the answer counts as cancel.
                        if ( DropboxOutput.HasOpenWindow() )
                        {
                            // Invoke runs the dialog on the WPF UI thread and blocks this thread,
                            // which still holds the lock, until the user answers.
                            Application.Current.Dispatcher.Invoke( () =>
                            {
                                var choice = PluginMessageBoxWrapper.ShowModal( _pluginContext.GetParentWindowHwnd(),
                                    global::CommonManagedRes.PluginResources.Dropbox_ErrorFormTitleCommunicating,
                                    String.Format(
                                        global::CommonManagedRes.PluginResources.ErrorConnectingToServerHeader,
                                        _pluginContext.GetProductDisplayName() ),
                                    global::CommonManagedRes.PluginResources.ErrorConnectingToServerBody,
                                    MessageBoxImageType.Warning, PluginResources.ButtonTextRetry,
                                    PluginResources.ButtonTextCancel ); 
                                // Retry is the first button, so FirstButtonPressed means retry; any other
                                // result means cancel.
                                _shouldRetry = choice == PluginDialogResult.FirstButtonPressed;
                            } );
                        }
                        else
                        {
                            _shouldRetry = false;
                        }

                        if ( !_shouldRetry )
                        {
                            // On cancel the windows are closed while the lock is still held,
                            // before any waiting thread resumes.
                            DropboxOutput.CloseAllWindows();
                        }
                    }
                }
            }
        }
        #endregion
}
