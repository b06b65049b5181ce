/*
 * Names the kinds of failure an update download can report.
 */
namespace TorroTro
{
    public enum DownloadErrorCodes
    {
        DownloadApiError,
        InvalidHashcodeError,
        RemoteFileWebException,
        RemoteFileDirectoryException,
        LocalFileDirectoryException
    }
}
