/*
 * Carries the multiplexing hint and shared storage id that StorageClientFactory copies onto each
 * StorageClient it creates.
 */
using ObsaDex.CloudServices.Api.MultiplexingHint;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class StorageClientConfig
    {
        public IMultiplexingHint MultiplexingHint { get; set; }

        public string SharedStorageId { get; set; }
    }
}
