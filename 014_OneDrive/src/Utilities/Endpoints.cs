namespace OneDrive.Utilities
{
    internal static class Endpoints
    {
        public static readonly string LoginUrl = AuthenticationEndpoint + "/authorize" +
                                                 "?client_id=" + ApiKeys.OneDriveClientId + 
                                                 "&response_type=code" +
                                                 "&redirect_uri=http://localhost" +
                                                 "&response_mode=query" +
                                                 "&prompt=consent";
        private const string AuthenticationEndpoint = "https://login.microsoftonline.com/common/v2.0";
        public const string CurrentUserEndpoint = "https://graph.microsoft.com/v1.0/me";
        public const string RootDriveEndpoint = CurrentUserEndpoint + "/drive/root";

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
            return CurrentUserEndpoint + "/drive/items/" + folderId + ":/" + fileName;
        }

        public static string DriveFolderByPath(string folderPath)
        {
            return CurrentUserEndpoint + "/drive/root:/" + folderPath;
        }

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
