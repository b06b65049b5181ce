/*
 * Declares one update-check call; because it returns void, callers have nothing to await.
 */
namespace SnagitCommonDotNet.Updater
{
    public interface IUpdaterInterop
    {
        void CheckForUpdatesAsync();
    }
}
