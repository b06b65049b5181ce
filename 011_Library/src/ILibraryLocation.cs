namespace Library
{
    /// <summary>
    /// Where the library lives when nothing chose it yet, and the record of where it is now.
    /// </summary>
    public interface ILibraryLocation
    {
        string GetDeployedLibraryLocation();
        void TrackCurrentLocation(string libraryDirectory);
    }

    public interface ILibraryMover
    {
        bool MoveLibrary(string newLocation);
    }

    /// <summary>
    /// Implemented by the host, which owns the open captures and the tray: it closes what would
    /// block a move and reopens the tray items afterwards.
    /// </summary>
    public interface IOpenLibraryFileHandler
    {
        bool PrepareLibraryMove();
        void RestoreSavedTrayItems(string oldLibraryDirectory);
    }
}
