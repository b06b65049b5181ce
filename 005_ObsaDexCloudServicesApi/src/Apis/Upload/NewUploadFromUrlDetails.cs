/*
 * Describes an upload taken from a URL, with an optional multiplexing hint, content type and file
 * name.
 */
using ObsaDex.CloudServices.Api.MultiplexingHint;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class NewUploadFromUrlDetails
    {
        public string FileUrl { get; set; }
        public IMultiplexingHint MultiplexingHint { get; set; }
        public string ContentType { get; set; }
        public string FileName { get; set; }
    }
}
