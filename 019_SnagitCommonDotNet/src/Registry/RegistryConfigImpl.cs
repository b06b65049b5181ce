/*
 * Registry-backed IRegistryConfig: each item is an enum member whose ConfigItemAttribute names
 * root, path, value name, default and kind, and the base class reads and writes it through the key
 * wrapper. Reads fall back to false, an empty string, 0 or 0L when the item has no attribute or
 * the read fails. Key-level operations find their key through the DescriptionAttribute on a
 * RegistryKeyPath member, always under HKEY_CURRENT_USER for Export and Delete.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
    internal sealed class RegistryConfigImpl : RegistryConfigItemBase, IRegistryConfig
    {
        public RegistryConfigImpl(IRegistryKeyWrapper keyWrapper) : base(keyWrapper)
        {
        }

        public bool GetValue(BoolItem item)
        {
            return GetValue<bool>(GetConfigItemAttribute(item), false);
        }

        public string GetValue(StringItem item)
        {
            return GetValue<string>(GetConfigItemAttribute(item), string.Empty);
        }

        public int GetValue(IntItem item)
        {
            return GetValue<int>(GetConfigItemAttribute(item), 0);
        }

        public long GetValue(LongItem item)
        {
            return GetValue<long>(GetConfigItemAttribute(item), 0L);
        }

        public void SetValue(BoolItem item, bool value)
        {
            SetValue(GetConfigItemAttribute(item), value);
        }

        public void SetValue(IntItem item, int value)
        {
            SetValue(GetConfigItemAttribute(item), value);
        }

        public void SetValue(LongItem item, long value)
        {
            SetValue(GetConfigItemAttribute(item), value);
        }

        public void SetValue(StringItem item, string value)
        {
            SetValue(GetConfigItemAttribute(item), value);
        }

        public bool KeyExists(RegistryKeyPath keyPath, RegistryKeyRoot keyRoot)
        {
            // base. is needed: this public method has the same signature as the protected base
            // one, so an unqualified call would call itself.
            return base.KeyExists(keyPath, keyRoot);
        }

        public bool Export(RegistryKeyPath keyPath, string filePath)
        {
            string keyName;
            // Opened through Registry.CurrentUser rather than the key wrapper, only to confirm the
            // key exists and get the full name reg.exe needs.
            using (var registryKey = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(GetRegistryPath(keyPath)))
            {
                if (registryKey == null)
                    return false;
                keyName = registryKey.Name;
            }
            // The path is wrapped in double quotes on the command line, so a path that itself
            // contains a quote is refused.
            if (filePath != null && filePath.Contains("\""))
                return false;
            using (var proc = new Process())
            {
                proc.StartInfo.FileName = "reg.exe";
                proc.StartInfo.UseShellExecute = false;
                proc.StartInfo.CreateNoWindow = true;
                // /y lets reg.exe overwrite an existing file; success is judged only by exit code
                // 0.
                proc.StartInfo.Arguments = "export \"" + keyName + "\" \"" + filePath + "\" /y";
                proc.Start();
                proc.WaitForExit();

                return proc.ExitCode == 0;
            }
        }

        public void Delete(RegistryKeyPath keyPath)
        {
            // false makes a missing key a no-op instead of an error.
            Microsoft.Win32.Registry.CurrentUser.DeleteSubKeyTree(GetRegistryPath(keyPath), false);
        }

        public string GetRegistryPath(RegistryKeyPath keyPath)
        {
            var attribs = (DescriptionAttribute[])keyPath.GetType().GetField(keyPath.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            // An enum member without a Description yields an empty path.
            if (attribs.Length == 0)
                return string.Empty;
            return attribs[0].Description;
        }
    }
}
