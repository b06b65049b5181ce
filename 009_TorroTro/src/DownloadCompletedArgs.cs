/*
 * Event data for Updater's DownloadCompleted event, carrying the installer path and hash.
 */
using System;

namespace TorroTro
{
    public sealed class DownloadCompletedArgs : EventArgs
    {
        public DownloadResult Result { get; set; }
    }
}
