namespace OneDrive.Utilities
{
    internal static class ApiKeys
    {
        /// <summary>
        /// The app's client id at the Microsoft identity platform.
        /// </summary>
        public const string OneDriveClientId = "YOUR_ONEDRIVE_CLIENT_ID";
    }
}
