using Microsoft.Win32;

namespace SnagitBA.Helpers
{
    /// <summary>
    /// The registry calls of PreviousMajorDetection, through an interface so that a test can hand in
    /// other keys.
    /// </summary>
    public class RegistryWrapperHelpers : IRegistryWrapperHelpers
    {
        public RegistryKey OpenSubKey(RegistryKey key, string name, bool writable)
        {
            return key.OpenSubKey(name, writable);
        }

        public string[] GetSubKeyNames(RegistryKey key)
        {
            return key.GetSubKeyNames();
        }

        public bool KeyExists(RegistryKey root, string path)
        {
            using (var key = root.OpenSubKey(path, false))
            {
                return key != null;
            }
        }
    }
}
