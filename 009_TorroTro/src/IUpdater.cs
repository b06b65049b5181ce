/*
 * Declares the update flow: checking for updates, starting, cancelling, pausing and resuming a
 * download, and installing it synchronously or asynchronously. Each pair of overloads differs by
 * one extra argument: a cancellation token, a progress reporter or install options. The three
 * events report download completion, download errors and the installer's exit.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace TorroTro
{
    /// <summary>
    /// Checks for a newer version of a product, downloads it and runs its installer.
    /// </summary>
    public interface IUpdater
    {
        event EventHandler<DownloadCompletedArgs> DownloadCompleted;

        event EventHandler<DownloadErrorArgs> DownloadError;

        event EventHandler<InstallExitArgs> InstallExit;

        Task<IReadOnlyList<UpdateResponse>> CheckForUpdatesAsync(ProductInfo productInfo);

        Task<IReadOnlyList<UpdateResponse>> CheckForUpdatesAsync(ProductInfo productInfo, CancellationToken cancellationToken);

        Task<bool> StartDownloadAsync(DownloadOptions downloadOptions, UpdateResponse updateResponse);

        Task<bool> StartDownloadAsync(DownloadOptions downloadOptions, UpdateResponse updateResponse, IProgress<int> downloadProgress);

        void CancelDownloadingUpdate();

        void PauseDownloadingUpdate();

        void ResumeDownloadingUpdate();

        Task InstallUpdateAsync(DownloadResult options);

        Task InstallUpdateAsync(DownloadResult options, InstallOptions installOptions);

        void InstallUpdate(DownloadResult options);

        void InstallUpdate(DownloadResult options, InstallOptions installOptions);
    }
}
