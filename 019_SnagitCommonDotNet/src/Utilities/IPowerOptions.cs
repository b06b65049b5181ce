/*
 * Declares a pair of calls that turn sleep prevention on and off.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IPowerOptions
    {
        void PreventSleep();
        void AllowSleep();
    }
}
