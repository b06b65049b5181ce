/*
 * Declares a download with progress reports, events for its finish and its errors, and cancel,
 * pause and resume.
 */
using System;

namespace TorroTro.DownloadUpdates
{
    internal interface IDownloadWrapper
    {
        event EventHandler DownloadFinished;

        event EventHandler<DownloadErrorArgs> DownloadErrorOccurred;

        bool DownloadFile(DownloadSettings downloadSettings, IProgress<int> downloadProgress);

        void CancelDownload();

        void PauseDownload();

        void ResumeDownload();
    }
}
