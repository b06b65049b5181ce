/*
 * Plain string name and value pair for tracking data.
 */
namespace SnagitCommonDotNet.Trackerbird
{
    public class TrackerNameValue
    {
        public string name { get; set; }
        public string value { get; set; }
    }
}
