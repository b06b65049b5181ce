/*
 * Moves the library's files and metadata folder to a new directory after the user confirms, using
 * the shell file-operation wrapper. MoveLibrary checks write access and shows a confirmation box,
 * and the move runs from that box's callback through DoMove. During the move DoMove leaves the
 * library store with no directory and IsMoving set. Afterwards it points the store at the new or
 * the old directory depending on the outcome. If a move fails part way, items already moved are
 * sent back on a background task.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Windows;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Utilities.MessageBoxes;
using SnagitCommonDotNet.Utilities.Wrappers;

namespace Library.Moving
{
    internal sealed class LibraryMover : ILibraryMover
    {
        private readonly IFileOperationWrapperFactory _fileOperationWrapperFactory;
        private readonly IOpenLibraryFileHandler _openLibraryFileHandler;
        private readonly ILibraryStore _libraryStore;
        private readonly IDirectory _directory;
        private readonly IParentWindowWrapper _parentWindow;
        private readonly IMessageBoxFactory _messageBoxFactory;

        public LibraryMover(IFileOperationWrapperFactory fileOperationWrapperFactory,
            IOpenLibraryFileHandler openLibraryFileHandler,
            ILibraryStore libraryStore,
            IDirectory directory,
            IParentWindowWrapper parentWindow,
            IMessageBoxFactory messageBoxFactory)
        {
            _fileOperationWrapperFactory = fileOperationWrapperFactory;
            _openLibraryFileHandler = openLibraryFileHandler;
            _libraryStore = libraryStore;
            _directory = directory;
            _parentWindow = parentWindow;
            _messageBoxFactory = messageBoxFactory;
        }

        /// <summary>
        /// Returns false when the target can't be written to, and true at once when the target
        /// equals the current directory ignoring case. Otherwise it returns whatever DoMove has
        /// stored in moveSuccessful by the time ShowMessageBox returns, which stays false unless
        /// button 1 was chosen.
        /// </summary>
        public bool MoveLibrary(string newLocation)
        {
            bool moveSuccessful = false;
            if (_directory.CanWriteToDirectory(newLocation))
            {
                string currentLocation = _libraryStore.LibraryDirectory;

                // This should never happen because we should be checking if these paths are the same before calling this function
                if (currentLocation.Equals(newLocation, StringComparison.InvariantCultureIgnoreCase))
                {
                    return true;
                }

                _messageBoxFactory.ShowMessageBox(
                    MessageBoxType.ConfirmationMustDiscardOrSave, (s, args) =>
                    {
                        if (s is UIElement sElement && args.ButtonId == 1)
                        {
                            sElement.IsEnabled = false; // Stop them from interfering until we finish
                            moveSuccessful = DoMove(currentLocation, newLocation);
                        }
                    },
                    false);
            }
            return moveSuccessful;
        }

        private bool DoMove(string currentLocation, string newLocation)
        {
            // If the open-file handler can't prepare for the move, nothing is touched and the move
            // fails.
            if (!_openLibraryFileHandler.PrepareLibraryMove())
            {
                return false;
            }

            bool success = true;
            // Only top-level files that LibraryUtils.IsLibraryFile accepts are moved, plus the
            // metadata folder when it exists; other files stay behind.
            var paths = _directory.GetFiles(currentLocation, "*", System.IO.SearchOption.TopDirectoryOnly)
                                  .Where(LibraryUtils.IsLibraryFile).ToList();

            string metadataFolderPath = _libraryStore.LibraryMetadataDirectory;
            if (_directory.Exists(metadataFolderPath))
            {
                paths.Add(metadataFolderPath);
            }

            try
            {
                // Reindexing is switched off while files leave the folder and is switched back on
                // in finally.
                _libraryStore.EnableReindexingOnFolderChange = false;

                if (paths.Any())
                {
                    FileOperationProgressSink progressSink;
                    // Clearing LibraryDirectory and setting IsMoving mark the store as between
                    // locations. The sink's FinishedItems feed the roll-back below.
                    _libraryStore.LibraryDirectory = "";
                    _libraryStore.IsMoving = true;
                    progressSink = new FileOperationProgressSink(newLocation);

                    success = MoveItems(paths, newLocation, progressSink);
                    if (!success)
                    {
                        if (progressSink.FinishedItems is { } items && items.Any())
                        {
                            // We failed to move but some of the paths did get moved successfully, need to move those
                            // back. Do this in the background on a separate thread since we are lazy about the return
                            // code and don't care if they successfully moved back
                            Task.Run(() => MoveItems(progressSink.FinishedItems, currentLocation, null, false));
                        }
                    }
                }
            }
            catch (Exception)
            {
                success = false;
            }
            finally
            {
                // With no files to move, success is still true, so the store switches to
                // newLocation anyway. On success DeleteIfEmpty is called on the old directory, and
                // tray items are restored against the old location in either case.
                if (success)
                {
                    _libraryStore.LibraryDirectory = newLocation;
                    _directory.DeleteIfEmpty(currentLocation);
                }
                else
                {
                    _libraryStore.LibraryDirectory = currentLocation;
                }

                _libraryStore.EnableReindexingOnFolderChange = true;
                _libraryStore.IsMoving = false;

                _openLibraryFileHandler.RestoreSavedTrayItems(currentLocation);
            }

            return success;
        }

        /// <summary>
        /// Creates a fresh wrapper for each call and disposes it at the end. PerformOperations runs
        /// only when every item was queued. With showUI false, the no-error-UI and no-confirmation
        /// flags are added, as for the background roll-back. A COMException gives false.
        /// </summary>
        private bool MoveItems(IEnumerable<string> paths,
                               string newLocation,
                               IFileOperationProgressSink progressSink,
                               bool showUI = true)
        {
            try
            {
                using (IFileOperationWrapper fileOperation =
                    _fileOperationWrapperFactory.CreateWrapper(progressSink, _parentWindow.Handle))
                {
                    FileOperationFlags flags = FileOperationFlags.FOFX_NOCOPYHOOKS |
                                               FileOperationFlags.FOFX_NOMINIMIZEBOX;
                    if (!showUI)
                    {
                        flags = flags | FileOperationFlags.FOF_NOERRORUI | FileOperationFlags.FOF_NOCONFIRMATION;
                    }

                    fileOperation.SetOperationFlags(flags);

                    return fileOperation.MoveItems(paths, newLocation) && fileOperation.PerformOperations();
                }
            }
            catch (COMException)
            {
                return false;
            }
        }
    }
}
