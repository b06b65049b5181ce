/*
 * Event data that hands a DownloadError to subscribers of the wrappers' and Updater's error
 * events.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    [
        ExcludeFromCodeCoverage
    ]
    public sealed class DownloadErrorArgs : EventArgs
    {
        public DownloadError Result { get; }

        public DownloadErrorArgs(DownloadError result)
        {
            Result = result;
        }
    }
}
