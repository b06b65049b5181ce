/*
 * A single name and value pair of metadata strings.
 */
namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class MetadataEntry
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
