/*
 * Adapts the BITS manager to the IDownloadWrapper interface used by Updater. DownloadFile first
 * tries to resume a job with the same name and otherwise starts a new one. The manager's
 * state-change events arrive in HandleDownloadStateChanged, which turns ERROR into
 * DownloadErrorOccurred and COMPLETE into DownloadFinished and ignores every other state. Dispose
 * detaches that handler.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TorroTro.DownloadUpdates.BITS;

namespace TorroTro.DownloadUpdates
{
    internal class BitsDownloadWrapper : IDownloadWrapper, IDisposable
    {
        public event EventHandler DownloadFinished;

        internal virtual void OnDownloadFinished()
        {
            DownloadFinished?.Invoke(this, EventArgs.Empty);
        }

        public event EventHandler<DownloadErrorArgs> DownloadErrorOccurred;

        internal virtual void OnDownloadError(DownloadErrorArgs args)
        {
            DownloadErrorOccurred?.Invoke(this, args);
        }

        internal IBitsManager Manager { get; set; }

        internal BitsDownloadWrapper()
        {
            Manager = new BitsManager();
            // The subscription is made here, so events from this manager are translated from
            // construction until Dispose.
            Manager.DownloadStateChanged += HandleDownloadStateChanged;
        }

        [SuppressMessage("Better Code Hub", "AvoidEmptyCatchClause", Justification = "Ignore the exception")]
        public bool DownloadFile(
            DownloadSettings downloadSettings,
            IProgress<int> downloadProgress)
        {
            var result = true;
            try
            {
                // Looks for an existing job under the download name, for example "FooUpdate", and
                // resumes it if possible.
                var preExistingJob = Manager.AnyPreExistingDownloadJobs(downloadSettings.DownloadName);
                if (preExistingJob != null)
                {
                    // Reports false when the earlier job had already transferred its data, even
                    // though resuming succeeds.
                    result = !Manager.IsJobStateTransferred(preExistingJob);
                    var resumed = Manager.ResumedExistingDownload(preExistingJob, downloadSettings, downloadProgress);
                    if (resumed) return result;
                }
            }
            catch (Exception)
            {
            }

            // Reached when there is no earlier job, when the resume fails, or when the lookup
            // throws.
            result = Manager.DownloadFile(downloadSettings, downloadProgress);

            return result;
        }

        public void CancelDownload()
        {
            Manager.CancelDownload();
        }

        public void PauseDownload()
        {
            Manager.SuspendDownload();
        }

        public void ResumeDownload()
        {
            Manager.ResumeDownload();
        }

        internal void HandleDownloadStateChanged(object sender, DownloadStateArgs args)
        {
            switch (args.State)
            {
                case DownloadState.ERROR:
                    {
                        var downloadErrorArgs = new DownloadErrorArgs(args.DownloadError);
                        OnDownloadError(downloadErrorArgs);
                        break;
                    }
                case DownloadState.COMPLETE:
                    {
                        OnDownloadFinished();
                        break;
                    }
            }
        }

        #region IDisposable Support

        private bool disposedValue;

        protected virtual void Dispose(bool disposing)
        {
            if (!disposedValue)
            {
                if (disposing)
                {
                    Manager.DownloadStateChanged -= HandleDownloadStateChanged;
                }

                disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
