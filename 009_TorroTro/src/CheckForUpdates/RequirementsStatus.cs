/*
 * Met sorts before NotMet, which CheckForUpdatesWrapper relies on when ordering responses.
 */
namespace TorroTro.CheckForUpdates
{
    public enum RequirementsStatus
    {
        Met,
        NotMet
    }
}
