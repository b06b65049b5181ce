using System;
using System.Windows;

namespace SnagitBA
{
    /// <summary>
    /// Helper to manage shared resources dictionary
    /// </summary>
    internal static class SharedDictionaryManager
    {
        /// <summary>
        /// Singleton Resource Dictionary.
        /// </summary>
        private static ResourceDictionary _sharedDictionary;

        /// <summary>
        /// Gets the shared dictionary that gives access to all the shared resources.
        /// </summary>
        /// <value>The shared dictionary.</value>
        internal static ResourceDictionary SharedDictionary
        {
            get
            {
                // The dictionary is loaded on the first access and reused after that. The check
                // has no lock, so it assumes every access comes from the UI thread.
                if (_sharedDictionary == null)
                {
                    // This must be a relative pack URI into the SnagitInstallerUI assembly; the
                    // cast fails if the XAML root is not a ResourceDictionary.
                    _sharedDictionary = (ResourceDictionary)Application.LoadComponent(new Uri("/SnagitInstallerUI;component/ResourceDictionary.xaml", UriKind.Relative));
                }

                return _sharedDictionary;
            }
        }
    }
}
