/*
 * Opening a registry subkey and listing subkey names, behind an interface that
 * RegistryWrapperHelpers implements.
 */
using Microsoft.Win32;

namespace SnagitBA.Helpers
{
    public interface IRegistryWrapperHelpers
    {
        RegistryKey OpenSubKey(RegistryKey key, string name, bool writable);
        string[] GetSubKeyNames(RegistryKey key);
    }
}
