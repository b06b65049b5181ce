using SnagitCommonDotNet.Registry;

namespace Library.LibraryLocation
{
    /// <summary>
    /// The deployed library folder is the machine-wide registry value an installation sets, else
    /// the local default; the current folder is kept in the user's registry value, which the
    /// store reads back when the app settings hold none.
    /// </summary>
    internal sealed class LibraryLocationHandler : ILibraryLocation
    {
        private readonly IRegistryConfig _registryConfig;
        private readonly ILibraryLocationFactory _locationFactory;

        public LibraryLocationHandler(IRegistryConfig registryConfig, ILibraryLocationFactory locationFactory)
        {
            _registryConfig = registryConfig;
            _locationFactory = locationFactory;
        }

        public string GetDeployedLibraryLocation()
        {
            string deployed = _registryConfig.GetValue(StringItem.LibraryStoreDirectoryLocalMachine);
            return string.IsNullOrEmpty(deployed) ? _locationFactory.CreateLocalLocation().FolderPath : deployed;
        }

        public void TrackCurrentLocation(string libraryDirectory)
        {
            if (!string.IsNullOrEmpty(libraryDirectory))
            {
                _registryConfig.SetValue(StringItem.LibraryStoreDirectoryCurrentUser, libraryDirectory);
            }
        }
    }
}
