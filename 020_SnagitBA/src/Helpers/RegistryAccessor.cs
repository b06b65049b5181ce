/*
 * Reads one registry value as a string from a chosen hive and view, opening and disposing both
 * keys on every call.
 */
using Microsoft.Win32;

namespace SnagitBA.Helpers
{
    public class RegistryAccessor : IRegistryAccessor
    {
        public string GetRegistryValue(RegistryHive hive, RegistryView view, string keyPath, string valueName)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                using (var subKey = baseKey.OpenSubKey(keyPath))
                {
                    // Returns null when the key is missing, the value is absent, or the value is
                    // not a string, such as a DWORD.
                    return subKey?.GetValue(valueName) as string;
                }
            }
        }
    }
}
