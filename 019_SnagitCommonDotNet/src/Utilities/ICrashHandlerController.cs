/*
 * Declares one parameterless void call, PreventNextDump.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ICrashHandlerController
    {
        void PreventNextDump();
    }
}
