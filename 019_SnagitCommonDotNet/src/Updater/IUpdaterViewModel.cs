/*
 * Updater view model: a nullable latest update response, two awaitable update checks,
 * release-notes and window-closing actions, and its own Dispose.
 */
using System.Threading.Tasks;
using TorroTro;

namespace SnagitCommonDotNet.Updater
{
    public interface IUpdaterViewModel
    {
        UpdateResponse? LatestUpdateResponse { get; }
        Task MenuCheckForUpdatesAsync();
        Task AutoCheckForUpdatesAsync();
        void ShowReleaseNotesDialog();
        void CloseUpdaterWindows();
        void Dispose();
    }
}
