using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    /// <summary>
    /// What the service does when a completed file already has content.
    /// </summary>
    [JsonConverter(typeof(StringEnumConverter))]
    public enum ConflictHandlingMode
    {
        ForceReUpload
    }
}
