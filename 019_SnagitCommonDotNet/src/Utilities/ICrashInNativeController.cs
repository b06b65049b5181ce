/*
 * Declares one parameterless void call, DoCrashInNative.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ICrashInNativeController
    {
        void DoCrashInNative();
    }
}
