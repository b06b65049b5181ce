/*
 * Adapts an open RegistryKey to IRegistryKeyWrapper by passing GetValue straight through;
 * RegistryKey.GetValue returns defaultValue when the name is missing.
 */
using Microsoft.Win32;

namespace SnagitBA.Helpers.Ignore
{
    /// <summary>
    /// An open registry key seen through IRegistryKeyWrapper.
    /// </summary>
    public class RegistryKeyWrapper : IRegistryKeyWrapper
    {
        private readonly RegistryKey _key;

        public RegistryKeyWrapper(RegistryKey key)
        {
            // The key is held but not owned: nothing here disposes it, so the caller must keep it
            // open while the wrapper is in use.
            _key = key;
        }

        public object GetValue(string name, object defaultValue)
        {
            return _key.GetValue(name, defaultValue);
        }
    }
}
