/*
 * Lists priority overrides: None is zero, and the others follow as 1 to 3.
 */
namespace SnagitCommonDotNet.Utilities
{
    public enum PriorityClassOverride
    {
        None = 0,
        BelowNormal,
        Normal,
        AboveNormal,
    }
}
