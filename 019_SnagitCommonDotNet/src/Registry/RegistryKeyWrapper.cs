/*
 * Thin wrapper over Microsoft.Win32.RegistryKey that opens the base key for the given hive and
 * view on each call and disposes it and any subkey before returning.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
    internal sealed class RegistryKeyWrapper : IRegistryKeyWrapper
    {
        public object GetValue(RegistryHive hive, RegistryView view, string path, string name, object defaultValue)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (var key = baseKey.OpenSubKey(path))
            {
                // A missing key and a missing value both yield defaultValue.
                return key?.GetValue(name, defaultValue) ?? defaultValue;
            }
        }

        public void SetValue(RegistryHive hive, RegistryView view, string path, string name, object value, RegistryValueKind kind)
        {
            // CreateSubKey creates any missing part of the path and opens it writable, so a write
            // needs no prior CreateKey.
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (var key = baseKey.CreateSubKey(path))
            {
                key?.SetValue(name, value, kind);
            }
        }

        public bool KeyExists(RegistryHive hive, RegistryView view, string path)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (var key = baseKey?.OpenSubKey(path))
            {
                return key != null;
            }
        }

        public string[] GetSubKeyNames(RegistryHive hive, RegistryView view, string path)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (var key = baseKey.OpenSubKey(path))
            {
                // Null when the key doesn't exist.
                return key?.GetSubKeyNames();
            }
        }

        public void CreateKey(RegistryHive hive, RegistryView view, string path)
        {
            using (var baseKey = RegistryKey.OpenBaseKey(hive, view))
            {
                // The created key is closed at once; only its existence matters.
                baseKey.CreateSubKey(path)?.Close();
            }
        }
    }
}
