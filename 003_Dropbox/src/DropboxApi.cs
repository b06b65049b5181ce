/*
 * Wraps one shared DropboxClient in static calls that list folders, read metadata and space usage,
 * create the ObsaDex folder, delete items, upload files and get share links. Initialize must run
 * before any other call, because every method uses the stored client. The listing, metadata, space
 * and folder-creation calls go through RequestManager.DoRequest and give null or a shortened list
 * when the request inside it does not complete. The upload and delete calls block on the Dropbox
 * task directly.
 */
using Dropbox.Api;
using Dropbox.Api.FileProperties;
using Dropbox.Api.Files;
using Dropbox.Api.Sharing;
using Dropbox.Api.Users;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using FileMetadata = Dropbox.Api.Files.FileMetadata;
using Metadata = Dropbox.Api.Files.Metadata;
using CommonManagedRes;

namespace Dropbox
{
    static class DropboxApi
    {
        #region Helper Methods

        public static void Initialize(DropboxClient client)
        {
            _client = client;
        }

        public static IEnumerable<Metadata> GetRootFolders()
        {
            return GetChildFolders(string.Empty);
        }

        /// <summary>
        /// Pages through the listing with the returned cursor until HasMore is false, keeping only
        /// folders that are not deleted. If a continuation request fails, the folders gathered so
        /// far are returned; if the first request fails, the list is empty.
        /// </summary>
        public static IEnumerable<Metadata> GetChildFolders(string parentDropBoxPath)
        {
            List<Metadata> childFolders = new List<Metadata>();
            ListFolderResult childList = null;
            
            if (RequestManager.DoRequest(() => childList = _client.Files.ListFolderAsync(new ListFolderArg(parentDropBoxPath)).Result))
            {
                childFolders.AddRange(childList.Entries.Where(DropboxItemIsValidFolder));
                while (childList.HasMore)
                {
                    if (!RequestManager.DoRequest(() => childList = _client.Files.ListFolderContinueAsync(new ListFolderContinueArg(childList.Cursor)).Result))
                    {
                        break;
                    }

                    childFolders.AddRange(childList.Entries.Where(DropboxItemIsValidFolder));
                }
            }

            return childFolders;
        }

        public static Metadata GetMetadata(string dropboxPath)
        {
            Metadata folderMetaData = null;
            RequestManager.DoRequest(() => folderMetaData = _client.Files.GetMetadataAsync(dropboxPath).Result);
            return folderMetaData;
        }

        public static SpaceUsage GetUserSpaceUsage()
        {
            SpaceUsage userInfo = null;
            RequestManager.DoRequest(() => userInfo = _client.Users.GetSpaceUsageAsync().Result);
            return userInfo;
        }

        /// <summary>
        /// Uses an existing /ObsaDex folder when one is found. Otherwise it creates the folder only
        /// for a user who has not logged in before, and returns false for a returning user so that
        /// HandleFirstRun falls back to the root. Any exception from the lookup is treated as not
        /// found and takes the same branches. Preferences are set here but not written.
        /// </summary>
        public static bool CreateAndSelectObsaDexFolder()
        {
            var preferences = PreferencesManager.Preferences;
            try
            {
                var obsaDexFolder = GetMetadata("/" + ObsaDexFolderName);
                if (obsaDexFolder != null && obsaDexFolder.IsFolder && !obsaDexFolder.IsDeleted)
                    preferences.UploadFolderPath = obsaDexFolder.PathLower;
                else if (!preferences.CurrentUserHasLoggedInBefore)
                    preferences.UploadFolderPath = CreateFolder("/" + ObsaDexFolderName)?.PathLower;
                else
                    return false;
            }
            catch // Folder Not Found 
            {
                if (!preferences.CurrentUserHasLoggedInBefore)
                    preferences.UploadFolderPath = CreateFolder("/" + ObsaDexFolderName)?.PathLower;
                else
                    return false;
            }
            preferences.UploadFolderName = ObsaDexFolderName;
            return true;
        }

        private static Metadata CreateFolder(string folderPath)
        {
            Metadata newFolder = null;
            RequestManager.DoRequest(() => newFolder = _client.Files.CreateFolderV2Async(folderPath).Result.Metadata);
            return newFolder;
        }

        /// <summary>
        /// Blocks until the delete ends and swallows any exception, so the caller never learns of a
        /// failed delete.
        /// </summary>
        public static void DeleteItem(string dropboxPath)
        {
            try
            {
                _client.Files.DeleteV2Async(new DeleteArg(dropboxPath)).Wait();
            }
            catch { }
        }

        #endregion

        #region Private Methods

        private static bool DropboxItemIsValidFolder(Metadata item)
        {
            return !item.IsDeleted && item.IsFolder;
        }

        #endregion

        #region Upload

        /// <summary>
        /// Sends the whole stream in one request and overwrites any file at the destination;
        /// Wait(cancelToken) throws OperationCanceledException if the token is cancelled first.
        /// </summary>
        public static string Upload(string uploadDestination, MemoryStream memStream, CancellationToken cancelToken)
        {
            _client.Files.UploadAsync(new UploadArg(uploadDestination, WriteMode.Overwrite.Instance), memStream).Wait(cancelToken);
            return GetShareLink(uploadDestination);
        }

        /// <summary>
        /// Opens a session without closing it. Its SessionId, paired with the count of bytes sent
        /// so far, forms the cursor that ContinueUpload and FinishUpload need.
        /// </summary>
        public static UploadSessionStartResult StartUpload(MemoryStream memStream)
        {
            return _client.Files.UploadSessionStartAsync(false, null, null, memStream).Result;
        }

        public static void ContinueUpload(UploadSessionCursor cursor, MemoryStream memStream, CancellationToken cancelToken)
        {
            _client.Files.UploadSessionAppendV2Async(cursor, false, null, memStream).Wait(cancelToken);
        }

        /// <summary>
        /// Appends the final stream and commits the session to the destination in overwrite mode,
        /// then returns a share link.
        /// </summary>
        public static string FinishUpload(UploadSessionCursor cursor, string uploadDestination, MemoryStream memStream, CancellationToken cancelToken)
        {
            _client.Files.UploadSessionFinishAsync(new UploadSessionFinishArg(cursor, new CommitInfo(uploadDestination, WriteMode.Overwrite.Instance)), memStream).Wait(cancelToken);
            return GetShareLink(uploadDestination);
        }

        #endregion

        #region Sharing

        /// <summary>
        /// Tries to create a new shared link. If that throws, for example because a link already
        /// exists, it returns the first listed link's URL, or null when none is listed.
        /// </summary>
        private static string GetShareLink(string dropboxPath)
        {
            try
            {
                return _client.Sharing.CreateSharedLinkWithSettingsAsync(dropboxPath).Result.Url;
            }
            catch
            {
                return _client.Sharing.ListSharedLinksAsync(dropboxPath, null, null).Result?.Links?.FirstOrDefault()?.Url;
            }
        }

        #endregion

        public const string ObsaDexFolderName = "ObsaDex";

        private static DropboxClient _client;
    }
}
