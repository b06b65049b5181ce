/*
 * Declares two queries: whether windows are open and whether a modal is active.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IWindowUtil
    {
        bool AreWindowsOpen();
        bool IsModalWindowActive();
    }
}
