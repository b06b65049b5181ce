namespace SnagitCommonDotNet.Web
{
    /// <summary>
    /// Helpers for pointing the web view at local files.
    /// </summary>
    public static class BrowserHelpers
    {
        /// <summary>
        /// Prefix that turns an absolute local path into a file URI.
        /// </summary>
        public const string LocalFilePrefix = "file:///";
    }
}
