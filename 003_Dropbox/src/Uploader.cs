/*
 * Uploads one rendered video to the user's Dropbox folder and builds the result that the host
 * reports. Upload first checks that the saved upload folder still exists, and offers a folder
 * picker on the UI thread if it does not. It then builds the destination path, asks what to do if
 * a file is already there, and sends the file either in one request or as a chunked upload
 * session. The folder choice is read from and written back to the shared
 * PreferencesManager.Preferences, and progress goes to the IOutputListener given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using PluginCommon.DataTypes;
using Dropbox;
using Dropbox.Api;
using Dropbox.Api.Files;
using FileSystemUI;
using FileSystemUI.Interfaces;
using FileSystemUI.ViewModels;
using PluginCommon.UI;
using ObsaDex.ExtensibilityFramework.Plugins;
using ObsaDex.ExtensibilityFramework.Plugins.Output;

namespace Dropbox
{
        using CommonManagedRes;


        #region Uploader Class
        
        /// <summary>
        /// This class handles submitting your uploader to the server. You
        /// may modify it as needed to perform any actions you would like
        /// to perform with your uploader.
        /// </summary>
        internal sealed class Uploader
        {

            /// <summary>
            /// Constructor for your uploader class
            /// </summary>
            /// <param name="uploadListener">
            /// This is a callback interface you can use to notify Camtasia
            /// Studio of the progress of your upload. For more information,
            /// see the Camtasia Studio Extensibility Guide.
            /// </param>
            public Uploader(
                IOutputListener uploadListener,
                IntPtr          parentHwnd )
            {
                _uploadListener = uploadListener;
                // Owner window for every message box this class shows.
                _parentHwnd     = parentHwnd;
            }

            /// <summary>
            /// This function is called by Camtasia Studio to perform the
            /// actual upload of your plug-in.
            /// </summary>
            /// <param name="filePath">
            /// The temporary path to the output file to be uploaded.
            /// </param>
            /// <param name="fileName">
            /// The name of the file (without the path or extension) that
            /// should be used when uploaded.
            /// </param>
            /// <param name="cancelToken">
            /// This cancellation token allows you to check to see if the upload has been cancelled
            /// on the dedicated upload thread.
            /// </param>
            /// <returns>
            /// This method should return the OutputResultInfo object after
            /// the upload has completed. The OutputResultInfo tells
            /// Camtasia Studio if the upload was successful or not, what the
            /// capture link and other output locations are, along with other
            /// information. For more information, see the Camtasia Studio
            /// Extensibility Guide.
            /// </returns>
            public OutputResultInfo Upload( string filePath, string fileName, CancellationToken cancelToken, out bool shouldRetry )
            {
                // If the folder is gone and the user picks no replacement, the upload ends as
                // Failure with shouldRetry false.
                if ( !EnsureUploadFolderExists() )
                {
                    shouldRetry = false;
                    return new OutputResultInfo
                    {
                        Result = OutputResult.Failure
                    };
                }

                Preferences preferences = PreferencesManager.Preferences;
                // The upload name keeps the local file's extension: fileName "Demo" with filePath
                // "a.mp4" gives "Demo.mp4".
                string      formatName  = fileName + Path.GetExtension( filePath );
                // The root "/" already ends in a slash, so it gives "/Demo.mp4", while "/Videos"
                // gives "/Videos/Demo.mp4".
                string      uploadPath  = preferences.UploadFolderPath == "/" ? preferences.UploadFolderPath + formatName
                                          : preferences.UploadFolderPath + "/" + formatName;

                // If the user presses cancel, we want to exit gracefully before the upload starts
                if ( !HandleFileNameExists( formatName, uploadPath, out shouldRetry ) )
                {
                    // Reached when the user does not choose the first (overwrite) button; a
                    // SecondButtonPressed answer returns with shouldRetry true.
                    return new OutputResultInfo { Result = OutputResult.Failure };
                }

                // TryUpload turns any exception into false with an empty link, so the outcome is
                // judged from success and cancelToken, not from an exception.
                bool success = TryUpload( filePath, uploadPath, cancelToken, out string captureLink );
                // The delete runs only when the file was committed and cancellation was requested.
                if ( success && cancelToken.IsCancellationRequested )
                {
                    // The user cancelled midway through the upload, which can potentially leave the file in an inconsitent state.
                    // Since there's no simple rollback-logic available, we'll simply delete the resulting file.
                    DropboxApi.DeleteItem( uploadPath );
                    success = false;
                }

                if ( !success )
                {
                    // A cancelled upload fails outright; any other failure is reported as Retry
                    // with a general error message.
                    return cancelToken.IsCancellationRequested
                               ? new OutputResultInfo { Result = OutputResult.Failure }
                               : new OutputResultInfo { Result = OutputResult.Retry, Message = PluginResources.ErrorGeneral };
                }
                // An empty link still counts as a successful upload, with a different message for
                // the user.
                if ( String.IsNullOrWhiteSpace( captureLink ) )
                {
                    return new OutputResultInfo
                    {
                        Result = OutputResult.Success,
                        Message = PluginResources.Dropbox_ErrorUploadSuccessClipboardFail
                    };
                }
                // The link becomes the output location and the clipboard text, and opening the
                // destination passes it to Process.Start, which opens it with the system's default
                // handler.
                return new OutputResultInfo
                {
                    Result            = OutputResult.Success,
                    Message           = PluginResources.UploadSuccessful, 
                    OutputLocations   = new List<string>( 1 ) { captureLink },
                    ClipboardData     = captureLink,
                    OpenOutputDestinationAction = () => Process.Start( captureLink ),
                };
            }

            /// <summary>
            /// Determines if the file to upload already exists on the destination only if the user wants to know
            /// If found, prompts the user for an action and retries the upload.
            /// </summary>
            /// <returns>False if the upload was cancelled, true otherwise.</returns>
            private bool HandleFileNameExists(string fileName, string uploadDestination, out bool shouldRetry)
            {
                // Only a file at this exact path that is not deleted brings up the prompt. A null
                // result, a folder or a deleted entry lets the upload go ahead with shouldRetry
                // false.
                Metadata existingFile = DropboxApi.GetMetadata( uploadDestination );
                if ( existingFile != null && existingFile.IsFile && !existingFile.IsDeleted )
                {
                    PluginDialogResult fileExistsChoice = PluginMessageBoxWrapper.ShowModal
                    (
                        _parentHwnd,
                        PluginResources.ErrorFileExistsTitle,
                        PluginResources.Dropbox_ErrorFileExistsHeader,
                            string.Format
                                      (
                                CultureInfo.InvariantCulture,
                                PluginResources.ErrorFileExistsBodyText, 
                                fileName
                            ),
                        MessageBoxImageType.Warning,
                        PluginResources.Dropbox_ButtonTextOverwrite,
                        PluginResources.Dropbox_ButtonTextRename,
                        PluginResources.ButtonTextCancel
                    ); 

                    // FirstButtonPressed (overwrite) continues the upload, SecondButtonPressed stops it with
                    // shouldRetry true, and any other result cancels.
                    switch ( fileExistsChoice )
                    {
                        case PluginDialogResult.FirstButtonPressed:
                        {
                            shouldRetry = false;
                            return true;
                        }
                        case PluginDialogResult.SecondButtonPressed:
                        {
                            shouldRetry = true;
                            return false;
                        }
                        default:
                        {
                            shouldRetry = false;
                            return false;
                        }
                    }
                }
                
                shouldRetry = false;
                return true;
            }

            /// <summary>
            /// Always does its work on the WPF UI thread, because it may show a dialog and a folder
            /// picker. A call from another thread re-enters through Dispatcher.Invoke and waits for
            /// the result.
            /// </summary>
            private bool EnsureUploadFolderExists()
            {
                Debug.Assert(Application.Current != null, "Application.Current != null");
                if ( !Application.Current.CheckAccess() )
                {
                    return Application.Current.Dispatcher.Invoke( () => EnsureUploadFolderExists() );
                }

                Preferences userPreferences = PreferencesManager.Preferences;
                // The root folder always exists, so no API call is made for it.
                if (userPreferences.UploadFolderPath == "/")
                {
                    return true;
                }

                // A null result, a file at that path or a deleted entry all count as no folder.
                Metadata uploadFolder = DropboxApi.GetMetadata( userPreferences.UploadFolderPath );
                if ( uploadFolder == null || !uploadFolder.IsFolder || uploadFolder.IsDeleted )
                {
                    PluginDialogResult result = PluginMessageBoxWrapper.ShowModal
                    (
                        _parentHwnd,
                        PluginResources.Dropbox_ErrorFormTitle,
                        PluginResources.ErrorFolderNotFoundHeader,
                        PluginResources.Dropbox_ErrorFolderNotFoundBody,
                        MessageBoxImageType.Warning,
                        PluginResources.ButtonTextSelectFolder,
                        PluginResources.ButtonTextCancel
                    );
                    if ( result != PluginDialogResult.FirstButtonPressed )
                    {
                        return false;
                    }

                    var folderPicker = new FileSystemFileDialog( DropboxFolderManager.Instance, userPreferences.UserEmail, string.Empty, false )
                    {
                        FileSelectionMode = System.Windows.Controls.SelectionMode.Single,
                        FileDialogMode = FileSystemFileDialog.DialogMode.OpenMode
                    };
                    folderPicker.ShowDialog();
                    if ( folderPicker.Result == FileSystemFileDialog.FileDialogResult.OK )
                    {
                        // The chosen folder's Id becomes the upload path and its Name the display
                        // name. Write saves both at once, so later uploads find the new folder.
                        FileSystemFolderViewModel selectedFolder = folderPicker.ViewModel.SelectedItems.First();
                        userPreferences.UploadFolderPath = selectedFolder.Id;
                        userPreferences.UploadFolderName = selectedFolder.Name;
                        PreferencesManager.Write();
                    }
                    else
                    {
                        return false;
                    }
                }

                return true;
            }

            /// <summary>
            /// Attempts to upload the movie at the given file path to the given path
            /// on user's Dropbox.
            /// </summary>
            /// <param name="filePath">The path of the movie on local disk.</param>
            /// <param name="uploadDestination">The folder on Dropbox to which to upload the movie.</param>
            /// <param name="cancelToken"> The token that notifies us when the user cancels the upload </param> 
            /// <param name="captureLink">The view link to the uploaded movie, if successful. Otherwise null.</param>
            /// <returns>true if the upload was a success, false if the user retried or an unknown error occurred.</returns>
            private bool TryUpload( string filePath, string uploadDestination, CancellationToken cancelToken, out string captureLink )
            {
                // Any exception from reading the file or from the API becomes false with an empty
                // link.
                try
                {
                    return DoUpload( filePath, uploadDestination, cancelToken, out captureLink );
                }
                catch
                {
                    captureLink = string.Empty;
                    return false;
                }
            }

            private bool DoUpload( string filePath, string uploadDestination, CancellationToken cancelToken, out string captureLink )
            {
                // The whole file is read into memory once, and each chunk is then copied out of
                // movieStream.
                byte[] movieBytes  = File.ReadAllBytes( filePath );
                int movieByteCount = movieBytes.Length;
                using ( var movieStream = new MemoryStream( movieBytes ) )
                {
                    const int chunkSize = 16777216; //2^24 = 16 MB
                    // The number of 16 MB pieces, rounded up. A 40 MB file gives ceil(40 / 16) =
                    // 3, a file of 16 MB or less gives 1, and an empty file gives 0, so the loop
                    // is skipped.
                    int chunksToTransfer = (int) ( Math.Ceiling( movieStream.Length / (double)(chunkSize) ) );

                    // One buffer is reused for every chunk. chunkStream covers only the first
                    // bytesRead bytes, which is fewer than chunkSize only for the last chunk.
                    var movieChunk   = new byte[chunkSize];
                    string sessionId = null;

                    for ( int ii = 0; ii < chunksToTransfer; ii++ )
                    {
                        if ( cancelToken.IsCancellationRequested )
                        {
                            captureLink = string.Empty;
                            return false;
                        }

                        int bytesRead = movieStream.Read( movieChunk, 0, chunkSize );
                        using ( var chunkStream = new MemoryStream( movieChunk, 0, bytesRead ) )
                        {
                            // A file that fits in one chunk is sent with a single
                            // DropboxApi.Upload call and no session.
                            if ( chunksToTransfer == 1 )
                            {
                                captureLink = DropboxApi.Upload( uploadDestination, chunkStream, cancelToken );
                                _uploadListener.ReportOutputProgress( 100 );
                                return true;
                            }
                        
                            if ( ii == 0 )
                            {
                                // The first chunk opens an upload session, and every later cursor
                                // needs its SessionId.
                                sessionId = DropboxApi.StartUpload( chunkStream ).SessionId;
                            }
                            else
                            {
                                // The offset counts the bytes already sent. For ii = 2 it is 2 ×
                                // 16777216 = 33554432, which is right because every earlier chunk
                                // was full.
                                var cursor = new UploadSessionCursor( sessionId, (ulong) ( chunkSize * ii ) );

                                if ( ii == chunksToTransfer - 1 )
                                {
                                    // FinishUpload commits the file at uploadDestination, and its
                                    // return value becomes the capture link.
                                    captureLink = DropboxApi.FinishUpload( cursor, uploadDestination, chunkStream, cancelToken );

                                    _uploadListener.ReportOutputProgress(100);

                                    return true;
                                }

                                DropboxApi.ContinueUpload( cursor, chunkStream, cancelToken );
                                // Progress is the share of bytes sent before this chunk. For the
                                // middle chunk of a 40 MB file it is 16 / 40 × 100 = 40 percent.
                                _uploadListener.ReportOutputProgress(  (int) ( cursor.Offset / (double)(movieByteCount) * 100 ) );
                            }
                        }
                    }
                }

                // Reached only when the loop never runs, which means an empty file with zero
                // chunks.
                captureLink = string.Empty;
                return false;
            }

            /// <summary>
            /// Receives progress percentages during DoUpload, ending at 100 when the last chunk is
            /// sent.
            /// </summary>
            private readonly IOutputListener _uploadListener;
            private readonly IntPtr          _parentHwnd;
        }
        #endregion
}
