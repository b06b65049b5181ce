/*
 * Asks whether a given CaptureRestrictionMode is available.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ICaptureRestriction
    {
        bool IsCaptureModeAvailable(CaptureRestrictionMode mode);
    }
}
