namespace TorroTro.DownloadUpdates.BITS
{
    /// <summary>
    /// The states of a download job that the download wrapper acts on.
    /// </summary>
    internal enum DownloadState
    {
        ERROR,
        COMPLETE
    }
}
