/*
 * Hands out an IDownloadWrapper through CreateDownloadWrapper.
 */
using TorroTro.DownloadUpdates;

namespace TorroTro
{
    internal interface IDownloadWrapperFactory
    {
        IDownloadWrapper CreateDownloadWrapper();
    }
}
