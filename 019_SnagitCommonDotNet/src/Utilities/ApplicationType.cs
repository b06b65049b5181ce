/*
 * Three application kinds with implicit values 0, 1 and 2.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum ApplicationType
    {
        Common,
        Capture,
        Editor
    }
}
