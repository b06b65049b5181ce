/*
 * Stand-in for the BITS manager: the Windows Background Intelligent Transfer Service, reached through
 * COM, can't be had here. It copies the download link (file:, http or https) into
 * DownloadSettings.DownloadFileName on a background thread, reports the percent copied, can be
 * suspended, resumed and cancelled, and raises COMPLETE or ERROR. Jobs are kept by download name for
 * the life of this process, so a later manager takes over a job that is still running. Priority,
 * metered connections, automatic retry and the proxy list are not modelled. Compiled into TorroTro.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;

namespace TorroTro.DownloadUpdates.BITS
{
    internal sealed class BitsManager : IBitsManager
    {
        private static readonly Dictionary<string, Job> _jobs = new Dictionary<string, Job>();
        private Job _job;

        public event EventHandler<DownloadStateArgs> DownloadStateChanged;

        public object AnyPreExistingDownloadJobs(string downloadName)
        {
            lock (_jobs)
            {
                return _jobs.TryGetValue(downloadName, out var job) ? job : null;
            }
        }

        public bool IsJobStateTransferred(object job)
        {
            return ((Job)job).Transferred;
        }

        public bool ResumedExistingDownload(object job, DownloadSettings downloadSettings, IProgress<int> downloadProgress)
        {
            var existing = (Job)job;
            if (existing.Settings.Response.DownloadLink != downloadSettings.Response.DownloadLink
                || existing.Settings.DownloadFileName != downloadSettings.DownloadFileName)
            {
                existing.Cancelled = true;
                existing.Running.Set();
                return false;
            }

            lock (existing)
            {
                existing.Owner = this;
                existing.Progress = downloadProgress;
                _job = existing;
                existing.Running.Set();
                if (existing.Transferred)
                {
                    OnDownloadStateChanged(new DownloadStateArgs(DownloadState.COMPLETE));
                }
            }
            return true;
        }

        public bool DownloadFile(DownloadSettings downloadSettings, IProgress<int> downloadProgress)
        {
            _job = new Job { Settings = downloadSettings, Progress = downloadProgress, Owner = this };
            lock (_jobs)
            {
                _jobs[downloadSettings.DownloadName] = _job;
            }
            var job = _job;
            new Thread(() => Transfer(job)) { IsBackground = true }.Start();
            return true;
        }

        public void CancelDownload()
        {
            if (_job == null) return;
            _job.Cancelled = true;
            _job.Running.Set();
        }

        public void SuspendDownload()
        {
            _job?.Running.Reset();
        }

        public void ResumeDownload()
        {
            _job?.Running.Set();
        }

        private void OnDownloadStateChanged(DownloadStateArgs args)
        {
            DownloadStateChanged?.Invoke(this, args);
        }

        /// <summary>
        /// The copy writes straight into DownloadFileName, whereas BITS keeps the data in a
        /// temporary file until the job is completed.
        /// </summary>
        private static void Transfer(Job job)
        {
            var link = job.Settings.Response.DownloadLink;
            var target = job.Settings.DownloadFileName;
            DownloadError error = null;
            Stream source = null;
            long length = -1;
            try
            {
                if (link.IsFile)
                {
                    source = File.OpenRead(link.LocalPath);
                    length = source.Length;
                }
                else
                {
                    var response = WebRequest.Create(link).GetResponse();
                    length = response.ContentLength;
                    source = response.GetResponseStream();
                }
            }
            catch (Exception e) when (e is WebException || e is IOException || e is UnauthorizedAccessException)
            {
                error = new DownloadError(link.IsFile ? DownloadErrorCodes.RemoteFileDirectoryException
                    : DownloadErrorCodes.RemoteFileWebException, e.HResult, e.Message);
            }

            if (source != null)
            {
                try
                {
                    if (link.IsFile) File.Copy(link.LocalPath, target, true); // the source file's mode, which File.Create keeps
                    using (source)
                    using (var output = File.Create(target))
                    {
                        var buffer = new byte[64 * 1024];
                        long copied = 0;
                        int read;
                        job.Progress?.Report(0);
                        while (!job.Cancelled && (read = source.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            output.Write(buffer, 0, read);
                            copied += read;
                            if (length > 0) job.Progress?.Report((int)(copied * 100 / length));
                            job.Running.Wait();
                        }
                    }
                }
                catch (WebException e)
                {
                    error = new DownloadError(DownloadErrorCodes.RemoteFileWebException, e.HResult, e.Message);
                }
                catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
                {
                    error = new DownloadError(DownloadErrorCodes.LocalFileDirectoryException, e.HResult, e.Message);
                }
            }

            lock (_jobs)
            {
                _jobs.Remove(job.Settings.DownloadName);
            }
            if (job.Cancelled)
            {
                try { File.Delete(target); } catch (IOException) { }
                return;
            }

            lock (job)
            {
                job.Transferred = error == null;
                job.Owner.OnDownloadStateChanged(error == null
                    ? new DownloadStateArgs(DownloadState.COMPLETE)
                    : new DownloadStateArgs(DownloadState.ERROR, error));
            }
        }

        private sealed class Job
        {
            public DownloadSettings Settings;
            public IProgress<int> Progress;
            public BitsManager Owner;
            public volatile bool Cancelled;
            public bool Transferred;
            public readonly ManualResetEventSlim Running = new ManualResetEventSlim(true);
        }
    }
}
