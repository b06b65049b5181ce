/*
 * Identifies a process as capture, editor, or anything else.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum SnagitProcess
    {
        Capture,
        Editor,
        Other
    }
}
