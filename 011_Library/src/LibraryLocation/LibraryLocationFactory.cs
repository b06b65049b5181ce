/*
 * Builds the view models for the places a library can live: one local entry and one entry per
 * supported cloud service. The local entry starts from the user's Documents folder and falls back
 * to the user settings directory when Documents is on a network share. Each cloud entry takes its
 * display name from the resource table and its icon from the icon provider. On request it also
 * gets a folder path from the detector, which is checked against the file system before use. Each
 * FolderPath set here points at the library subfolder inside the chosen root, not at the root
 * itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using SnagitCommonDotNet.Utilities.Wrappers;
using static SnagitCommonDotNetRes.Resources;

namespace Library.LibraryLocation
{
    internal sealed class LibraryLocationFactory : ILibraryLocationFactory
    {
        /// <summary>
        /// This table also serves as the list of location types that get a cloud entry; a type
        /// missing here, such as Default, is skipped by CreateCloudLocations.
        /// </summary>
        private static readonly Dictionary<LocationType, string> Names = new Dictionary<LocationType, string>()
        {
            {LocationType.Box, BoxAppName},
            {LocationType.DropboxPersonal, DropboxPersonalAppName},
            {LocationType.DropboxBusiness, DropboxBusinessAppName},
            {LocationType.GoogleDrive, GoogleDriveAppName},
            {LocationType.ICloud, iCloudAppName},
            {LocationType.OneDriveBusiness, OneDriveBusinessAppName},
            {LocationType.OneDrivePersonal, OneDrivePersonalAppName}
        };

        private readonly ICloudLibraryDetector _detector;
        private readonly ICloudIconProvider _iconProvider;
        private readonly SnagitCommonDotNet.Utilities.Wrappers.IDirectory _directory;
        private readonly SnagitCommonDotNet.Utilities.Wrappers.IEnvironment _environment;
        private readonly SnagitCommonDotNet.Utilities.ISnagitPaths _snagitPaths;

        public LibraryLocationFactory(ICloudLibraryDetector detector,
                                      ICloudIconProvider iconProvider,
                                      SnagitCommonDotNet.Utilities.Wrappers.IDirectory directory,
                                      SnagitCommonDotNet.Utilities.Wrappers.IEnvironment environment,
                                      SnagitCommonDotNet.Utilities.ISnagitPaths snagitPaths)
        {
            _detector = detector;
            _iconProvider = iconProvider;
            _directory = directory;
            _environment = environment;
            _snagitPaths = snagitPaths;
        }

        public UI.LibraryLocation.LibraryLocationViewModel CreateLocalLocation()
        {
            string defaultLocation = _environment.GetFolderPath(Environment.SpecialFolder.Personal);

            bool isNetworkLocation = false;
            if (SnagitCommonDotNet.Utilities.Directory.PathIsNetworkPath(defaultLocation))
            {
                string userSettingsLocation = _snagitPaths.UserSettingsDirectory;
                isNetworkLocation = true;
                // If Documents is on a network path but the user settings directory is local, the
                // entry switches to the settings directory and its own library folder name and is
                // not flagged as network. If both are network paths, the Documents entry below is
                // returned with IsNetworkLocation true.
                if (!SnagitCommonDotNet.Utilities.Directory.PathIsNetworkPath(userSettingsLocation))
                {
                    return new UI.LibraryLocation.LibraryLocationViewModel(
                        SnagitCommonDotNetRes.Resources.LibraryLocationUserSettingsLocation)
                    {
                        LocationType = LocationType.Default,
                        Icon = _directory.GetIcon(userSettingsLocation),
                        FolderPath = Path.Combine(userSettingsLocation, LibraryUtils.UserSettingsLibraryFolderName)
                    };
                }
            }

            return new UI.LibraryLocation.LibraryLocationViewModel(SnagitCommonDotNetRes.Resources
                       .LibraryLocationLocalLocation)
            {
                LocationType = LocationType.Default,
                Icon = _directory.GetIcon(defaultLocation),
                FolderPath = Path.Combine(defaultLocation, LibraryUtils.LibraryFolderName),
                IsNetworkLocation = isNetworkLocation
            };
        }

        public List<UI.LibraryLocation.LibraryLocationViewModel> CreateCloudLocations(bool getFolderPaths = true)
        {
            // Cached Dropbox paths are cleared first so that each call re-reads them; types come
            // out in enum value order.
            _detector.ClearCachedPaths();
            var locationTypes = Enum.GetValues(typeof(LocationType))
                                    .Cast<LocationType>()
                                    .Where(x => Names.ContainsKey(x));

            return locationTypes.Select(x => CreateCloudLocation(x, getFolderPaths)).ToList();
        }

        private UI.LibraryLocation.LibraryLocationViewModel CreateCloudLocation(LocationType locationType,
            bool getFolderPath)
        {
            var model = new UI.LibraryLocation.LibraryLocationViewModel(Names[locationType])
            {
                Icon = _iconProvider.GetIcon(locationType),
                LocationType = locationType
            };

            if (getFolderPath)
            {
                var folderPath = _detector.GetFolderPath(locationType);

                // A detected path that is empty or no longer exists leaves FolderPath unset, so
                // the entry carries only a name and an icon. HasExistingLibrary is true only when
                // the library subfolder exists and holds at least one top-level file that
                // LibraryUtils.IsLibraryFile accepts.
                if (!string.IsNullOrEmpty(folderPath) && _directory.Exists(folderPath))
                {
                    model.IsNetworkLocation = SnagitCommonDotNet.Utilities.Directory.PathIsNetworkPath(folderPath);
                    folderPath = Path.Combine(folderPath, LibraryUtils.LibraryFolderName);
                    model.FolderPath = folderPath;
                    model.HasExistingLibrary = _directory.Exists(folderPath) && _directory.GetFiles(folderPath, "*", SearchOption.TopDirectoryOnly).Any(LibraryUtils.IsLibraryFile);
                }
            }

            return model;
        }
    }
}
