/*
 * Declares one parameterless void call, DoCrashInInterop.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface ICrashInInteropController
    {
        void DoCrashInInterop();
    }
}
