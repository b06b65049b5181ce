/*
 * Capture modes with gaps in their values: Image is 0, Video 2, Printer 4, and Choice takes 5
 * implicitly.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum CaptureRestrictionMode
    {
        Image,
        Video = 2,
        Printer = 4,
        Choice
    }
}
