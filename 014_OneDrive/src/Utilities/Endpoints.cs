/*
 * Builds every sign-in and Microsoft Graph URL from two base hosts, so changing those hosts moves
 * all requests together.
 */
namespace OneDrive.Utilities
{
    internal static class Endpoints
    {
        /// <summary>
        /// Requests an authorization code, with a localhost redirect and a forced consent prompt;
        /// the code comes back in the query string.
        /// </summary>
        public static string LoginUrl => AuthenticationEndpoint + "/authorize" +
                                                 "?client_id=" + ApiKeys.OneDriveClientId + 
                                                 "&response_type=code" +
                                                 "&redirect_uri=http://localhost" +
                                                 "&response_mode=query" +
                                                 "&prompt=consent";
        // The one setting: ONEDRIVE_SERVICE_URL (e.g. http://127.0.0.1:5000/) sends the sign-in and
        // Graph requests to that server (the stand-in in stubs/LocalServices) instead.
        private static readonly string ServiceUrl = System.Environment.GetEnvironmentVariable("ONEDRIVE_SERVICE_URL")?.TrimEnd('/');
        private static readonly string AuthenticationEndpoint = (ServiceUrl ?? "https://login.microsoftonline.com") + "/common/v2.0";
        public static readonly string CurrentUserEndpoint = (ServiceUrl ?? "https://graph.microsoft.com") + "/v1.0/me";
        /// <summary>
        /// Every drive path builds on /me, so each one addresses the signed-in user's own drive.
        /// </summary>
        public static readonly string RootDriveEndpoint = CurrentUserEndpoint + "/drive/root";
        public static string TokenUrl => AuthenticationEndpoint + "/token";

        public static string DriveChildrenByIdEndpoint(string id)
        {
            return CurrentUserEndpoint + "/drive/items/" + id + "/children";
        }

        public static string DriveFileByIdEndpoint(string id)
        {
            return CurrentUserEndpoint + "/drive/items/" + id;
        }

        public static string DriveFileByNameEndpoint(string folderId, string fileName)
        {
            // The colon syntax names a child by its path under an item; for example, folder id abc
            // and name a.txt give .../items/abc:/a.txt.
            return CurrentUserEndpoint + "/drive/items/" + folderId + ":/" + fileName;
        }

        public static string DriveFolderByPath(string folderPath)
        {
            return CurrentUserEndpoint + "/drive/root:/" + folderPath;
        }

        /// <summary>
        /// A POST to the root's children collection creates an item directly under the drive root.
        /// </summary>
        public static string CreateRootFolder { get { return RootDriveEndpoint + "/children"; } }

        public static string CreateUploadSessionEndpoint(string folderId, string fileName)
        {
            return CurrentUserEndpoint + "/drive/items/" + folderId + ":/" + fileName + ":/createUploadSession";
        }

        public static string GetCreateLinkEndpoint(string itemId)
        {
            return CurrentUserEndpoint + "/drive/items/" + itemId + "/createLink";
        }

        public static string DownloadFileEndpoint(string id)
        {
            return CurrentUserEndpoint + "/drive/items/" + id + "/content";
        }
    }
}
