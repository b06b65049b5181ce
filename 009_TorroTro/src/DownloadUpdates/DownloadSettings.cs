/*
 * Bundles the options and server response for one download and checks on construction that the
 * response can be downloaded. The checks are all these: a response object, a hash, a product name,
 * a link, and a version other than null or 0.0. The link must use https, or file with an existing
 * local path. Updater fills DownloadName and DownloadFileName after construction, before handing
 * the settings to the wrapper.
 */
using System;
using TorroTro.Utilities;

namespace TorroTro.DownloadUpdates
{
    internal sealed class DownloadSettings
    {
        internal IFile _fileHelper;

        public DownloadOptions Options { get; set; }
        public UpdateResponse Response { get; set; }

        public string DownloadName { get; set; }

        public string DownloadFileName { get; set; }

        public DownloadSettings(DownloadOptions options, UpdateResponse response)
        {
            // Must be set before the validity check, because that check uses it to test file
            // links.
            _fileHelper = new File();
            if (!IsResponseDownloadable(response))
            {
                throw new ArgumentException("Missing or invalid fields.", nameof(response));
            }

            Options = options;
            Response = response;
        }

        public bool IsResponseDownloadable(UpdateResponse response)
        {
            if (response == null)
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(response.FileHashCode))
            {
                return false;
            }

            if (string.IsNullOrWhiteSpace(response.Product))
            {
                return false;
            }

            if (response.DownloadLink == null)
            {
                return false;
            }

            // new Version() is 0.0, so a zero version counts as missing.
            if (response.UpdateVersion == null || response.UpdateVersion == new Version())
            {
                return false;
            }

            if (response.DownloadLink.Scheme != Uri.UriSchemeHttps &&
                response.DownloadLink.Scheme != Uri.UriSchemeFile)
            {
                return false;
            }

            // A file link is only accepted if its local path exists right now.
            if (response.DownloadLink.Scheme == Uri.UriSchemeFile && !_fileHelper.Exists(response.DownloadLink.LocalPath))
            {
                return false;
            }

            return true;
        }
    }
}
