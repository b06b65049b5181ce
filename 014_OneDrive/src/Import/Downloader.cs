/*
 * Downloads the items picked in the import dialog, one after another, into temporary files. Each
 * file is fetched in ranged chunks while a progress window shows the file count and the
 * percentage. A Cancel click sets a shared token that stops both the chunk loop and the file loop.
 * Files that return no path are listed in one warning at the end. The downloaded paths, paired by
 * position with the items' names, go to the import listener on the UI thread. Dispose frees the
 * token source that DownloadFilesAsync creates.
 */
using OneDrive.Authentication;
using OneDrive.Utilities;
using OneDrive.Windows;
using PluginCommon.DataTypes;
using PluginCommon.UI;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Interop;
using FileSystemUI.ViewModels;
using ObsaDex.ExtensibilityFramework.Plugins.Import;

namespace OneDrive.Import
{
    internal sealed class Downloader : IDisposable
    {
        private readonly List<FileSystemFolderViewModel> _files;
        /// <summary>
        /// Names of the items whose download returned no path; they are reported after the loop
        /// ends.
        /// </summary>
        private readonly List<string> _failedFileNames;

        private ProgressBar _progressBar;
        /// <summary>
        /// Created anew by each DownloadFilesAsync call and checked by both the file loop and the
        /// chunk loop.
        /// </summary>
        private CancellationTokenSource _downloadCanceled;

        private readonly AuthenticationManager _authManager;
        private readonly IImportListener _listener;
        private readonly IntPtr _parentHwnd;

        public Downloader(AuthenticationManager authManager, List<FileSystemFolderViewModel> files, IImportListener listener, IntPtr parentHwnd)
        {
            _authManager = authManager;
            _files = files;
            _listener = listener;
            _parentHwnd = parentHwnd;
            _failedFileNames = new List<string>();
        }

        public void Dispose()
        {
            _downloadCanceled?.Dispose();
        }

        public async Task DownloadFilesAsync()
        {
            _downloadCanceled = new CancellationTokenSource();
            _progressBar = new ProgressBar(_files.Count);
            var progressBarWindow = new WindowInteropHelper(_progressBar);
            progressBarWindow.Owner = _parentHwnd;
            _progressBar.Show();
            // Once cancellation has been requested, further Cancel clicks do nothing.
            _progressBar.Cancel += (object sender, RoutedEventArgs e) =>
            {
                if (!_downloadCanceled.IsCancellationRequested)
                {
                    _downloadCanceled.Cancel();
                }
            };
            await DoDownloadAsync();
            // The window closes once the call to the listener has been queued; the listener itself
            // runs later through BeginInvoke.
            _progressBar.Close();
        }

        private async Task DoDownloadAsync()
        {
            var tempFiles = new List<string>();
            var originalFiles = new List<string>();
            // Counts from 1 for the label; for example, the third of five files shows 3.
            var fileNumber = 1;
            foreach (FileSystemFolderViewModel file in _files)
            {
                _progressBar.UpdateCountLabel(fileNumber++);
                _progressBar.ReportProgress(0);
                string tempFile = await DownloadFileAsync(file);
                if (string.IsNullOrEmpty(tempFile))
                {
                    _failedFileNames.Add(file.Name);
                }
                else if (!_downloadCanceled.IsCancellationRequested)
                {
                    tempFiles.Add(tempFile);
                    originalFiles.Add(file.Name);
                }
                else
                {
                    // After a cancel, the current file is deleted even if it finished, and no
                    // further files are tried. Files finished earlier still go to the listener.
                    File.Delete(tempFile);
                    break;
                }
            }
            if (_failedFileNames.Count > 0)
            {
                ReportFailedFiles();
            }
            // Runs even when no file succeeded; the listener then gets empty arrays and false as
            // its third argument.
            OpenFilesInEditor(tempFiles, originalFiles);
        }

        private void ReportFailedFiles()
        {
            string failedFileStringList = string.Empty;
            _failedFileNames.ForEach((string fileName) => failedFileStringList += fileName + "\n");

            failedFileStringList += string.Format(CultureInfo.InvariantCulture,
                "\n{0}\n\n\t{1}\n\t{2}\n\t{3}", CommonManagedRes.PluginResources.OneDrive_ErrorImportFailedReasonHeader,
                CommonManagedRes.PluginResources.OneDrive_ErrorImportFailedReasonLimit,
                CommonManagedRes.PluginResources.OneDrive_ErrorImportFailedReasonPermission,
                CommonManagedRes.PluginResources.OneDrive_ErrorImportFailedReasonInternet);

            Application.Current.Dispatcher.Invoke(() =>
            {
                PluginMessageBoxWrapper.ShowModal(_parentHwnd, CommonManagedRes.PluginResources.OneDrive_ErrorImportFormTitle,
                    CommonManagedRes.PluginResources.OneDrive_ErrorImportFailedHeader, failedFileStringList,
                        MessageBoxImageType.Warning, CommonManagedRes.PluginResources.ButtonTextOk, null, null, null);
            });
        }

        /// <summary>
        /// Returns the temp path on success, or an empty string on any failure, after deleting
        /// whatever was written. A cancel partway through a file stops the chunk loop and returns
        /// the partial file's path, which the caller then deletes.
        /// </summary>
        private async Task<string> DownloadFileAsync(FileSystemFolderViewModel file)
        {
            string filePath = null;
            try
            {
                var requestHelper = _authManager.GetAuthenticatedRequestHelper();
                // GetTempFileName creates a .tmp file. Only its unique name is kept, with the
                // item's extension in place of .tmp, and the .tmp file itself is deleted.
                filePath = Path.GetTempFileName();
                var createdTempFile = filePath;
                filePath = Path.ChangeExtension(filePath, file.Extension);
                File.Delete(createdTempFile);

                using (var fileStream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.None))
                {
                    var totalBytes = (long)file.FileSizeAsDouble;
                    var chunkSize = (5 * 1024 * 1024);  //5MB chunkSize
                    // Example: a 12 MB file (12,582,912 bytes) gives ceil(2.4) = 3 chunks, of 5
                    // MB, 5 MB and 2 MB. A size of 0 gives no chunks, so an empty file is returned
                    // as a success.
                    var numChunks = Math.Ceiling((double)totalBytes / chunkSize);
                    long totalBytesDownloaded = 0;
                    var downloadUrl = Endpoints.DownloadFileEndpoint(file.Id);
                    for (var i = 0; i < numChunks; i++)
                    {
                        if (_downloadCanceled.IsCancellationRequested)
                        {
                            break;
                        }

                        var bytesLeft = totalBytes - totalBytesDownloaded;
                        var bytesThisChunk = Math.Min(chunkSize, bytesLeft);

                        // Asks for the inclusive byte range from the bytes downloaded so far to
                        // that number plus the chunk size minus 1; for example, 0 to 5,242,879 for
                        // the first chunk.
                        var memStream = await requestHelper.DownloadFileAsync(downloadUrl, totalBytesDownloaded, totalBytesDownloaded + bytesThisChunk - 1);

                        if (memStream == null)
                        {
                            fileStream.Close();
                            File.Delete(filePath);
                            return string.Empty;
                        }

                        totalBytesDownloaded += bytesThisChunk;

                        // Shows the percentage of the current file only, which is reset to 0
                        // before each file. For example, after the first chunk of the 12 MB file
                        // it shows 41.
                        _progressBar.ReportProgress((int)((totalBytesDownloaded / (double)totalBytes) * 100));

                        await memStream.CopyToAsync(fileStream);

                        memStream.Close();
                    }
                }

                return filePath;
            }
            catch
            {
                if (filePath != null)
                {
                    File.Delete(filePath);
                }
                return string.Empty;
            }
        }

        private void OpenFilesInEditor(List<string> tempFiles, List<string> originalFiles)
        {
            // BeginInvoke queues the call to the listener on the UI thread and does not wait for
            // it to run.
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                string[] filePaths = tempFiles.ToArray();
                string[] originalFileNames = originalFiles.ToArray();
                _listener.ImportComplete(filePaths, originalFileNames, tempFiles.Count > 0, Array.Empty<string>());
            }), Array.Empty<object>());
        }
    }
}
