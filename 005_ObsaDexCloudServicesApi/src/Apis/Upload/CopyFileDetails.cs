/*
 * Carries the id of an existing file plus an optional multiplexing hint.
 */
using ObsaDex.CloudServices.Api.MultiplexingHint;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class CopyFileDetails
    {
        public string ExistingFileId { get; set; }
        public IMultiplexingHint MultiplexingHint { get; set; }
    }
}
