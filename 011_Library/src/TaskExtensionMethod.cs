using System;
using System.Threading.Tasks;

using ObsaDex.Utilities.Extensions;

namespace Library
{
    public static class TaskExtensionMethod
    {
        /// <summary>
        /// Helper function to allow a async Task to be called and exceptions be swallowed
        /// </summary>
        /// <param name="t"></param>
        public static void FireAndForget(this Task t)
        {
            // Observe all exceptions from this Task so they are not left unhandled.
            t.ContinueWith(tsk => tsk.Exception, TaskContinuationOptions.OnlyOnFaulted);
        }
        
        /// <summary>
        /// Helper function to allow a async Task to be called and exceptions be passed to the given handler
        /// </summary>
        /// <param name="t"></param>
        public static void FireAndForget(this Task t, Action<Exception> del)
        {
            t.ContinueWith(tsk =>
                {
                    // The handler gets the AggregateException, not the inner exception.
                    del?.Invoke(tsk.Exception);
                },
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
