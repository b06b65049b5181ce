/*
 * Event data for download state changes, where an error object must be present for the ERROR state
 * and must be absent for every other state.
 */
using System;

namespace TorroTro.DownloadUpdates.BITS
{
    internal sealed class DownloadStateArgs : EventArgs
    {
        public DownloadState State { get; }

        public DownloadError DownloadError { get; }


        public DownloadStateArgs(DownloadState state, DownloadError downloadError = null)
        {
            State = state;
            // ERROR with a null error throws ArgumentNullException. COMPLETE with an error throws
            // InvalidOperationException.
            if (State == DownloadState.ERROR)
            {
                DownloadError = downloadError ?? throw new ArgumentNullException(nameof(downloadError));
                return;
            }

            if (downloadError != null)
            {
                throw new InvalidOperationException($"Unable to construct " +
                                                    $"{nameof(DownloadStateArgs)}. {nameof(downloadError)} " +
                                                    $"can only be specified when {nameof(state)} is {DownloadState.ERROR}.");
            }
        }
    }
}
