/*
 * Public entry point for checking, downloading and installing updates. Checks go through a wrapper
 * built per call for the environment's URI. StartDownloadAsync creates a fresh download wrapper,
 * subscribes to its events and stores the target path and expected hash in fields. It then either
 * reports an already-present file or starts the transfer. The wrapper's events come back through
 * HandleDownloadFinished and HandleDownloadError, which verify the hash, raise DownloadCompleted
 * or DownloadError and detach the wrapper. InstallUpdate re-verifies the hash, launches the
 * installer and raises InstallExit with its exit code.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using TorroTro.CheckForUpdates;
using TorroTro.DownloadUpdates;
using TorroTro.Utilities;

namespace TorroTro
{
    public class Updater : IUpdater
    {
        internal ICheckForUpdatesWrapperFactory _checkForUpdatesWrapperFactory;
        internal IHashUtility _hashUtility;
        internal IFile _fileHelper;
        internal IProcess _process;
        /// <summary>
        /// Written by StartDownloadAsync and read later by HandleDownloadFinished. A second start
        /// overwrites what a pending completion will check.
        /// </summary>
        internal string _fileHashCode;
        internal string _downloadFileName;

        internal IDownloadWrapperFactory DownloadWrapperFactoryImpl { get; set; }

        /// <summary>
        /// The current wrapper, or null before the first start and after cleanup. Handlers ignore
        /// events from any other sender.
        /// </summary>
        internal IDownloadWrapper DownloadWrapper { get; set; }

        public Updater()
        {
            _checkForUpdatesWrapperFactory = new CheckForUpdatesWrapperFactory();
            _process = new ProcessWrapper();
            _fileHelper = new Utilities.File();
            // The hash utility reads files through the same file helper as the existence check in
            // HasFileBeenDownloaded.
            _hashUtility = new HashUtility(_fileHelper, new SHA256HashAlgorithmFactory());

            DownloadWrapperFactoryImpl = new DownloadWrapperFactory();
        }

        public async Task<IReadOnlyList<UpdateResponse>> CheckForUpdatesAsync(ProductInfo productInfo)
        {
            return await CheckForUpdatesAsync(productInfo, CancellationToken.None);
        }

        public async Task<IReadOnlyList<UpdateResponse>> CheckForUpdatesAsync(ProductInfo productInfo,
            CancellationToken cancellationToken)
        {
            try
            {
                var serverUri = productInfo.ServerEnvironment.GetServerUri();
                var checkForUpdatesWrapper = _checkForUpdatesWrapperFactory.Create(serverUri);
                var allFilteredUpdateResponses = await checkForUpdatesWrapper
                    .SendCheckForUpdatesRequestAsync(productInfo, cancellationToken, serverUri);
                return allFilteredUpdateResponses;
            }
            catch (Exception e) when (e is HttpRequestException
                                      || e is TimeoutException
                                      || e is ArgumentNullException
                                      || e is ArgumentOutOfRangeException
                                      || e is TaskCanceledException
                                      || e is System.ServiceModel.CommunicationException)
            {
                // Only the listed exception types are wrapped. Any other exception propagates
                // unchanged.
                throw new CheckForUpdatesException("Error occurred while checking for updates.", e);
            }
        }

        public async Task InstallUpdateAsync(DownloadResult options)
        {
            // Runs the synchronous install on the thread pool. Its UnableToInstallUpdateException
            // surfaces from the await.
            await Task.Run(() => { InstallUpdate(options); });
        }

        public async Task InstallUpdateAsync(DownloadResult options, InstallOptions installOptions)
        {
            await Task.Run(() => { InstallUpdate(options, installOptions); });
        }

        public void InstallUpdate(DownloadResult options)
        {
            // None produces an empty argument string.
            InstallUpdate(options, InstallOptions.None);
        }

        public void InstallUpdate(DownloadResult options, InstallOptions installOptions)
        {
            try
            {
                // Throws InvalidHashException when the installer does not match its hash, so a
                // mismatched file is never started.
                _hashUtility.AssertFileHasExpectedHash(options.InstallerPath, options.FileHashCode);

                var processStartInfo = new ProcessStartInfo
                {
                    FileName = options.InstallerPath,
                    CreateNoWindow = true,
                    Arguments = installOptions.ToString(),
                    UseShellExecute = true
                };

                var process = _process.Create(processStartInfo);
                // The exit handler is attached before Start, so a process that exits quickly still
                // raises Exited.
                HookInstallProcessExited(process);
                _process.Start(process);
            }
            catch (Exception e) when (e is FileNotFoundException
                                      || e is ObjectDisposedException
                                      || e is ArgumentNullException
                                      || e is InvalidHashException
                                      || e is System.ComponentModel.Win32Exception
                                      || e is InvalidOperationException
                                      || e is PlatformNotSupportedException)
            {
                throw new UnableToInstallUpdateException(
                    "Unable to install update. Please examine the inner exception for more info.", e);
            }
        }

        private void HookInstallProcessExited(Process process)
        {
            // A null from _process.Create is left without a handler.
            if (process == null)
            {
                return;
            }

            process.Exited += HandleInstallProcessExited;
            // Process raises Exited only when EnableRaisingEvents is true.
            process.EnableRaisingEvents = true;
        }

        internal void HandleInstallProcessExited(object sender, EventArgs e)
        {
            // The using disposes the Process after its exit code is read. The handler detaches
            // first, so it runs once per process.
            using var process = (Process)sender;
            process.Exited -= HandleInstallProcessExited;
            int exitCode = process.ExitCode;

            OnInstallExit(new InstallExitArgs
            {
                ExitCode = exitCode
            });
        }

        public event EventHandler<InstallExitArgs> InstallExit;

        internal virtual void OnInstallExit(InstallExitArgs args)
        {
            InstallExit?.Invoke(this, args);
        }

        internal void HandleDownloadError(object sender, DownloadErrorArgs args)
        {
            // Events from a wrapper replaced by a later start or already cleaned up are dropped.
            if (sender != DownloadWrapper)
            {
                return;
            }

            OnDownloadError(args);
            CleanupDownloadApi();
        }

        internal void HandleDownloadFinished(object sender, EventArgs e)
        {
            if (sender != DownloadWrapper)
            {
                return;
            }

            try
            {
                // Checks the finished file against the hash captured when the download was
                // started.
                _hashUtility.AssertFileHasExpectedHash(_downloadFileName, _fileHashCode);
            }
            catch (InvalidHashException ex)
            {
                // A hash mismatch becomes an InvalidHashcodeError with API code 0, and no
                // DownloadCompleted is raised.
                var downloadErrorCode = new DownloadError(DownloadErrorCodes.InvalidHashcodeError, 0,
                    ex.Message);
                OnDownloadError(new DownloadErrorArgs(downloadErrorCode));
                CleanupDownloadApi();
                return;
            }

            var downloadResult = new DownloadResult(_downloadFileName, _fileHashCode);

            var downloadCompletedArgs = new DownloadCompletedArgs
            {
                Result = downloadResult
            };

            OnDownloadCompleted(downloadCompletedArgs);
            // Cleanup runs after the event, so afterwards Pause, Resume and Cancel do nothing
            // until the next start.
            CleanupDownloadApi();
        }

        public event EventHandler<DownloadCompletedArgs> DownloadCompleted;


        internal virtual void OnDownloadCompleted(DownloadCompletedArgs args)
        {
            DownloadCompleted?.Invoke(this, args);
        }

        public event EventHandler<DownloadErrorArgs> DownloadError;

        internal virtual void OnDownloadError(DownloadErrorArgs args)
        {
            DownloadError?.Invoke(this, args);
        }

        public async Task<bool> StartDownloadAsync(DownloadOptions downloadOptions, UpdateResponse updateResponse,
            System.IProgress<int> downloadProgress)
        {
            return await Task.Run(() =>
            {
                try
                {
                    // Any exception here is reported through the DownloadError event instead of
                    // being thrown, and the method returns false.
                    InitializeDownloadApi();
                }
                catch (Exception ex)
                {
                    // Walks to the innermost exception so that the reported HResult and message
                    // come from the root cause.
                    while (ex.InnerException != null)
                    {
                        ex = ex.InnerException;
                    }

                    var downloadErrorCode = new DownloadError(DownloadErrorCodes.DownloadApiError, ex.HResult,
                        ex.Message ?? "");
                    OnDownloadError(new DownloadErrorArgs(downloadErrorCode));
                    return false;
                }

                // An incomplete response throws ArgumentException here, and it surfaces from the
                // await.
                var downloadSettings = new DownloadSettings(downloadOptions, updateResponse);

                _fileHashCode = updateResponse.FileHashCode;
                var downloadName = GetDownloadName(updateResponse.Product);
                // For product "Foo", folder C:\Dl and link path /files/setup.msi, this gives
                // C:\Dl\FooUpdate.msi.
                _downloadFileName = GetDownloadFileName(
                    downloadName,
                    downloadOptions.DownloadLocation,
                    updateResponse.DownloadLink.AbsolutePath);

                // If a file with the right hash is already there, completion is reported at once.
                // The method returns false because no transfer was started.
                if (HasFileBeenDownloaded(_downloadFileName, _fileHashCode))
                {
                    var downloadResult = new DownloadResult(_downloadFileName, _fileHashCode);

                    var downloadCompletedArgs = new DownloadCompletedArgs
                    {
                        Result = downloadResult
                    };
                    OnDownloadCompleted(downloadCompletedArgs);
                    CleanupDownloadApi();
                    return false;
                }

                downloadSettings.DownloadName = downloadName;
                downloadSettings.DownloadFileName = _downloadFileName;

                // The wrapper's result is passed through. BitsDownloadWrapper returns false when
                // resuming a job that had already finished transferring.
                var startResult = DownloadWrapper.DownloadFile(downloadSettings, downloadProgress);
                return startResult;
            });
        }

        public async Task<bool> StartDownloadAsync(DownloadOptions downloadOptions, UpdateResponse updateResponse)
        {
            // A null progress reporter is forwarded to the wrapper.
            return await StartDownloadAsync(downloadOptions, updateResponse, null);
        }

        public void CancelDownloadingUpdate()
        {
            // Before any start the null-conditional does nothing. After cancelling, the wrapper is
            // detached, so its later events are not handled.
            DownloadWrapper?.CancelDownload();
            CleanupDownloadApi();
        }

        public void PauseDownloadingUpdate()
        {
            DownloadWrapper?.PauseDownload();
        }

        public void ResumeDownloadingUpdate()
        {
            DownloadWrapper?.ResumeDownload();
        }

        private void InitializeDownloadApi()
        {
            // The previous wrapper is detached before a new one is created, so only the newest
            // wrapper's events are handled.
            CleanupDownloadApi();

            DownloadWrapper = DownloadWrapperFactoryImpl.CreateDownloadWrapper();
            DownloadWrapper.DownloadFinished += HandleDownloadFinished;
            DownloadWrapper.DownloadErrorOccurred += HandleDownloadError;
        }

        private void CleanupDownloadApi()
        {
            if (DownloadWrapper != null)
            {
                DownloadWrapper.DownloadFinished -= HandleDownloadFinished;
                DownloadWrapper.DownloadErrorOccurred -= HandleDownloadError;
                DownloadWrapper = null;
            }
        }

        internal string GetDownloadName(string productName)
        {
            // "Foo" becomes "FooUpdate", which is used both as the job name and as the file's base
            // name.
            return productName + "Update";
        }

        internal string GetDownloadFileName(string downloadName, string folder, string url)
        {
            // Takes the extension from the link path, for example ".msi", or an empty extension if
            // the path has none.
            var extension = Path.GetExtension(url);
            var fileName = downloadName + extension;
            return Path.Combine(folder, fileName);
        }

        internal bool HasFileBeenDownloaded(string downloadFileName, string fileHashCode)
        {
            // A missing file returns false without hashing.
            if (!_fileHelper.Exists(downloadFileName))
            {
                return false;
            }

            try
            {
                _hashUtility.AssertFileHasExpectedHash(downloadFileName, fileHashCode);
            }
            catch
            {
                return false;
            }

            return true;
        }
    }
}
