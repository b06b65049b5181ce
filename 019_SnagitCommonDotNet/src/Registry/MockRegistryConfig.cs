/*
 * In-memory IRegistryConfig that keeps one dictionary per item type and never touches the
 * registry. Unset items read back as the type's default (false, 0, 0L or null), while
 * RegistryConfigImpl returns the default named in each item's attribute. Key-level operations are
 * stubs.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Registry
{
    public sealed class MockRegistryConfig : IRegistryConfig
    {
        private readonly Dictionary<BoolItem, bool> _boolItems = new Dictionary<BoolItem, bool>();
        private readonly Dictionary<IntItem, int> _intItems = new Dictionary<IntItem, int>();
        private readonly Dictionary<LongItem, long> _longItems = new Dictionary<LongItem, long>();
        private readonly Dictionary<StringItem, string> _stringItems = new Dictionary<StringItem, string>();

        /// <summary>
        /// TryGetValue leaves value at its default when the item is missing, so an unknown item
        /// returns the default rather than throwing.
        /// </summary>
        private U GetValue<T, U>(T item, Dictionary<T, U> dictionary)
        {
            U value = default;
            dictionary?.TryGetValue(item, out value);
            return value;
        }

        public bool GetValue(BoolItem item)
        {
            return GetValue<BoolItem, bool>(item, _boolItems);
        }

        public int GetValue(IntItem item)
        {
            return GetValue<IntItem, int>(item, _intItems);
        }

        public string GetValue(StringItem item)
        {
            return GetValue<StringItem, string>(item, _stringItems);
        }

        /// <summary>
        /// Setting overwrites any earlier value; no ReadOnly check is made here, unlike the
        /// registry-backed implementation.
        /// </summary>
        public void SetValue(BoolItem item, bool value)
        {
            _boolItems[item] = value;
        }

        public void SetValue(IntItem item, int value)
        {
            _intItems[item] = value;
        }

        public void SetValue(StringItem item, string value)
        {
            _stringItems[item] = value;
        }

        /// <summary>
        /// Always reports the key as absent; Export always succeeds without writing a file, Delete
        /// does nothing and GetRegistryPath returns an empty string.
        /// </summary>
        public bool KeyExists(RegistryKeyPath keyPath, RegistryKeyRoot keyRoot)
        {
            return false;
        }

        public bool Export(RegistryKeyPath keyPath, string filePath)
        {
            return true;
        }

        public void Delete(RegistryKeyPath keyPath)
        {
            
        }

        public string GetRegistryPath(RegistryKeyPath keyPath)
        {
            return string.Empty;
        }

        public long GetValue(LongItem item)
        {
            return GetValue<LongItem, long>(item, _longItems);
        }

        public void SetValue(LongItem item, long value)
        {
            _longItems[item] = value;
        }
    }
}
