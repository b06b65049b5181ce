using System;

namespace TorroTro.DownloadUpdates.BITS
{
    /// <summary>
    /// Runs download jobs in the background; a job is known by its download name.
    /// </summary>
    internal interface IBitsManager
    {
        event EventHandler<DownloadStateArgs> DownloadStateChanged;

        /// <summary>The job still known under this name, else null.</summary>
        object AnyPreExistingDownloadJobs(string downloadName);

        bool IsJobStateTransferred(object job);

        /// <summary>Takes over the job for these settings; false if it doesn't fit them.</summary>
        bool ResumedExistingDownload(object job, DownloadSettings downloadSettings, IProgress<int> downloadProgress);

        bool DownloadFile(DownloadSettings downloadSettings, IProgress<int> downloadProgress);

        void CancelDownload();

        void SuspendDownload();

        void ResumeDownload();
    }
}
