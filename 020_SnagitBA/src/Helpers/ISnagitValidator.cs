/*
 * Judges from one registry key whether an installed copy is uninstallable, with its major version.
 */
namespace SnagitBA.Helpers
{
    public interface ISnagitValidator
    {
        bool IsSnagitUninstallable(IRegistryKeyWrapper keyWrapper, out bool isNewerMajor, out int majorVersion);
    }
}
