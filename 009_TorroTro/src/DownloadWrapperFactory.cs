using TorroTro.DownloadUpdates;

namespace TorroTro
{
    /// <summary>
    /// Creates a new BITS-based download wrapper for each call. Updater asks for one on every
    /// download start.
    /// </summary>
    internal class DownloadWrapperFactory : IDownloadWrapperFactory
    {
        public IDownloadWrapper CreateDownloadWrapper()
        {
            return new BitsDownloadWrapper();
        }
    }
}
