using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
    internal sealed class RegistryKeyWrapper : IRegistryKeyWrapper
    {
        public object GetValue(RegistryHive hive, RegistryView view, string path, string name, object defaultValue)
        {
            return RegistryKey.OpenBaseKey(hive, view).OpenSubKey(path)?.GetValue(name, defaultValue) ?? defaultValue;
        }

        public void SetValue(RegistryHive hive, RegistryView view, string path, string name, object value, RegistryValueKind kind)
        {
            RegistryKey.OpenBaseKey(hive, view).CreateSubKey(path)?.SetValue(name, value, kind);
        }

        public bool KeyExists(RegistryHive hive, RegistryView view, string path)
        {
            return RegistryKey.OpenBaseKey(hive, view)?.OpenSubKey(path) != null;
        }

        public string[] GetSubKeyNames(RegistryHive hive, RegistryView view, string path)
        {
            return RegistryKey.OpenBaseKey(hive, view).OpenSubKey(path)?.GetSubKeyNames();
        }

        public void CreateKey(RegistryHive hive, RegistryView view, string path)
        {
            RegistryKey.OpenBaseKey(hive, view).CreateSubKey(path);
        }
    }
}
