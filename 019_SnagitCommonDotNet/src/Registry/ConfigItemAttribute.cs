using System;
using System.ComponentModel;
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
    // Defines a class indicating that values are stored on the computer when a user
    //  of this object requests that it be registered.
    [AttributeUsage(System.AttributeTargets.Field)]
    public class ConfigItemAttribute : Attribute
    {
        /// <summary>
        /// Attribute on a field that names one registry value: its key, type, default, hive, path
        /// and whether it can only be read.
        /// </summary>
        public string KeyName { get; private set; }           // Name of the key  ex: IgnoreSubFoldersInLibrary
        public RegistryValueKind ValueType { get; private set; } // Type of the value ex: REG_DWORD, REG_SZ, etc.

        public object DefaultValue { get; private set; } // Default value associated with the key

        public RegistryHive KeyRoot { get; private set; }
        public string KeyPath { get; private set; }

        public bool ReadOnly { get; private set; }
        // convenience constructor, when path is from the enum

        public ConfigItemAttribute(string keyName, RegistryValueKind valueType, object defaultValue,
            RegistryKeyRoot keyRoot = RegistryKeyRoot.HKLM,
            RegistryKeyPath keyPath = RegistryKeyPath.SnagitVersion,
            bool readOnly = false)
            : this(keyName, valueType, defaultValue, keyRoot, GetKeyPathString(keyPath), readOnly)
        {
        }

        // This is the real constructor.
        public ConfigItemAttribute(string keyName, RegistryValueKind valueType, object defaultValue,
            RegistryKeyRoot keyRoot, string keyPath, bool readOnly)
        {
            KeyName = keyName;
            ValueType = valueType;
            DefaultValue = defaultValue;

            // Any root other than HKLM is mapped to the CurrentUser hive.
            switch (keyRoot)
            {
                case RegistryKeyRoot.HKLM:
                    KeyRoot = RegistryHive.LocalMachine;
                    break;
                default:    // HKCU
                    KeyRoot = RegistryHive.CurrentUser;
                    break;
            }

            KeyPath = keyPath;
            ReadOnly = readOnly;
        }

        /// <summary>
        /// Reads the path from the enum member's Description attribute. A member without one gives
        /// an empty path.
        /// </summary>
        private static string GetKeyPathString(RegistryKeyPath keyPath)
        {
            // the strings come from the DescriptionAttribute
            var attributes = (DescriptionAttribute[])keyPath
                .GetType().GetField(keyPath.ToString())
                .GetCustomAttributes(typeof(DescriptionAttribute), false);

            return attributes.Length == 0 ? string.Empty : attributes[0].Description;
        }
    }
}
