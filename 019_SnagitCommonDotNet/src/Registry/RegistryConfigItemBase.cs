/*
 * Reads and writes registry values described by ConfigItemAttribute through an
 * IRegistryKeyWrapper, in the registry view matching the process bitness, and maps enum members to
 * their attributes by reflection. Read and write failures are swallowed: reads return the caller's
 * fallback and writes do nothing.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
    public abstract class RegistryConfigItemBase
    {
        private readonly IRegistryKeyWrapper _keyWrapper;

        protected RegistryConfigItemBase(IRegistryKeyWrapper keyWrapper)
        {
            _keyWrapper = keyWrapper;
        }

        protected T GetValue<T>(ConfigItemAttribute itemAttr, T fallbackValue)
        {
            try
            {
                if (itemAttr != null)
                {
                    var registryView = Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;
                    var value = _keyWrapper.GetValue(itemAttr.KeyRoot, registryView, itemAttr.KeyPath, itemAttr.KeyName, itemAttr.DefaultValue);
                    // A DWORD read for a bool comes back as an int; nonzero converts to true, so 1
                    // gives true and 0 gives false.
                    if (typeof(T) == typeof(bool) &&
                        value.GetType() != typeof(bool) && itemAttr.ValueType == RegistryValueKind.DWord)
                    {
                        return (T)(object)Convert.ToBoolean((int)value);
                    }
                    // A value of any other type makes this cast throw, and the catch turns that
                    // into fallbackValue.
                    return (T)value;
                }
            }
            catch (Exception)
            {
            }

            return fallbackValue;
        }

        protected void SetValue(ConfigItemAttribute itemAttr, object value)
        {
            try
            {
                // ReadOnly items are skipped silently, and since exceptions are caught, callers
                // can't tell that a write failed.
                if (itemAttr != null && !itemAttr.ReadOnly)
                {
                    var registryView = Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;
                    _keyWrapper.SetValue(itemAttr.KeyRoot, registryView, itemAttr.KeyPath, itemAttr.KeyName, value, itemAttr.ValueType);
                }
            }
            catch (Exception)
            {
            }
        }

        protected bool KeyExists(RegistryKeyPath keyPath, RegistryKeyRoot keyRoot)
        {
            var attribs = (DescriptionAttribute[])keyPath.GetType().GetField(keyPath.ToString()).GetCustomAttributes(typeof(DescriptionAttribute), false);
            var path = attribs.Length != 0 ? attribs[0].Description : string.Empty;
            // HKCU maps to CurrentUser; every other root is treated as LocalMachine.
            var registryRoot = keyRoot == RegistryKeyRoot.HKCU ? RegistryHive.CurrentUser : RegistryHive.LocalMachine;
            var registryView = Environment.Is64BitProcess ? RegistryView.Registry64 : RegistryView.Registry32;
            return _keyWrapper.KeyExists(registryRoot, registryView, path);
        }

        protected ConfigItemAttribute GetConfigItemAttribute<T>(T item)
        {
            // A value that isn't a named member has no member name: an undefined value 5 gives
            // "5", GetMember finds nothing and null is returned, so reads fall back and writes are
            // skipped.
            var memberInfos = item.GetType().GetMember(item.ToString());
            if (memberInfos.Any())
            {
                var attributes = memberInfos[0].GetCustomAttributes(typeof(ConfigItemAttribute), false);
                if (attributes.Any())
                    return attributes[0] as ConfigItemAttribute;
            }

            return null;
        }
    }
}
