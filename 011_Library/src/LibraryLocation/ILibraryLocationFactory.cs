/*
 * Declares the contracts behind library locations: a location type names the local default or one
 * cloud service, and the detector, icon provider and factory turn a type into a folder path, an
 * icon and a location view model.
 */
using System.Collections.Generic;
using System.Windows.Media.Imaging;
using Library.UI.LibraryLocation;

namespace Library.LibraryLocation
{
    public enum LocationType
    {
        Default,
        Box,
        DropboxPersonal,
        DropboxBusiness,
        GoogleDrive,
        ICloud,
        OneDriveBusiness,
        OneDrivePersonal
    }

    public interface ICloudLibraryDetector
    {
        string GetFolderPath(LocationType locationType);
        void ClearCachedPaths();
    }

    public interface ICloudIconProvider
    {
        BitmapSource GetIcon(LocationType locationType);
    }

    public interface ILibraryLocationFactory
    {
        LibraryLocationViewModel CreateLocalLocation();
        List<LibraryLocationViewModel> CreateCloudLocations(bool getFolderPaths = true);
    }
}
