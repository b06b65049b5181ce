/*
 * Mirrors EventWaitHandle's Set, Reset and WaitOne, each returning a bool.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IEventWaitHandle
    {
        bool Set();
        bool Reset();
        bool WaitOne();
    }
}
