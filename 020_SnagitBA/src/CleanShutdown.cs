using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace SnagitBA
{
    /// <summary>
    /// Finds the running product (its SnagitCapture process), asks it to close and waits for it to end.
    /// </summary>
    public static class CleanShutdown
    {
        private const string SnagitProcessName = "SnagitCapture";
        private static readonly TimeSpan CloseTimeout = TimeSpan.FromSeconds(30);
        private static readonly TimeSpan PollInterval = TimeSpan.FromMilliseconds(500);

        private static CancellationTokenSource _detection;

        public static bool ImmediatelyDetectSnagit()
        {
            return Process.GetProcessesByName(SnagitProcessName).Any();
        }

        /// <summary>
        /// Asks each instance to close its main window, as the user would; it saves its work and ends.
        /// </summary>
        public static void CloseSnagit()
        {
            foreach (var process in Process.GetProcessesByName(SnagitProcessName))
            {
                process.CloseMainWindow();
            }
        }

        /// <summary>
        /// Blocks until the product has ended; false when it still runs after the timeout.
        /// </summary>
        public static bool SyncWaitForClose()
        {
            return WaitForClose(CancellationToken.None);
        }

        /// <summary>
        /// Waits on a background thread; onDone gets whether the product still runs, on the thread that
        /// started the wait (the UI thread) when it has a synchronization context.
        /// </summary>
        public static void StartSnagitDetectionThread(Action<bool> onDone)
        {
            StopSnagitDetectionThread();
            var detection = _detection = new CancellationTokenSource();
            var context = SynchronizationContext.Current;
            var thread = new Thread(() =>
            {
                bool closed = WaitForClose(detection.Token);
                if (detection.IsCancellationRequested)
                {
                    return;
                }
                if (context != null)
                {
                    context.Post(_ => onDone(!closed), null);
                }
                else
                {
                    onDone(!closed);
                }
            }) { IsBackground = true, Name = "SnagitDetection" };
            thread.Start();
        }

        public static void StopSnagitDetectionThread()
        {
            _detection?.Cancel();
            _detection = null;
        }

        private static bool WaitForClose(CancellationToken cancellation)
        {
            var deadline = DateTime.UtcNow + CloseTimeout;
            while (ImmediatelyDetectSnagit())
            {
                if (DateTime.UtcNow >= deadline || cancellation.WaitHandle.WaitOne(PollInterval))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
