/*
 * Reads a named registry value as a string, given the hive, the view and the key path.
 */
using Microsoft.Win32;

namespace SnagitBA.Helpers
{
    public interface IRegistryAccessor
    {
        string GetRegistryValue(RegistryHive hive, RegistryView view, string keyPath, string valueName);
    }
}
