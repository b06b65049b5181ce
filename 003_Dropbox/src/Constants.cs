/*
 * Holds the app key and app secret that the sign-in flow and the Dropbox client pass as the app's
 * credentials.
 */
namespace Dropbox
{
    internal static class Constants
    {
        /// <summary>
        /// The API Key
        /// </summary>
        public const string ApiKey = "YOUR_DROPBOX_APP_KEY";
        /// <summary>
        /// The App secret
        /// </summary>
        public const string AppSecret = "YOUR_DROPBOX_APP_SECRET";
    }
}
