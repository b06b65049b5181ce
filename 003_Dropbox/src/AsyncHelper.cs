/*
 * Runs a delegate on a thread-pool thread, first calling SetThreadCultureInfo, whose body is
 * empty, on that thread.
 */
using System;
using System.Threading;

namespace Dropbox
{
    static class AsyncHelper
    {
        public static void SetThreadCultureInfo()
        {
        }

        public static void Invoke(Action action)
        {
            ThreadPool.QueueUserWorkItem(_ =>
            {
                SetThreadCultureInfo();
                action();
            });
        }
    }
}
