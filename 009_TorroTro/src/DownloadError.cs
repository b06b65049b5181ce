/*
 * Immutable error record pairing a download error category, a numeric API code and an unlocalized
 * message. Updater builds these with code 0 for hash mismatches and with the innermost exception's
 * HResult for setup failures. ToString renders every field, with both codes also shown in hex.
 */
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    [ExcludeFromCodeCoverage]
    public sealed class DownloadError
    {
        public DownloadError(DownloadErrorCodes downloadErrorCode, int apiErrorCode, string nonLocalizedErrorMessage)
        {
            DownloadErrorCode = downloadErrorCode;
            ApiErrorCode = apiErrorCode;
            NonLocalizedErrorMessage = nonLocalizedErrorMessage;
        }

        public DownloadErrorCodes DownloadErrorCode { get; }

        public int ApiErrorCode { get; }

        public string NonLocalizedErrorMessage { get; }

        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "Download Error Info:\n"
                   + $"  Download Error Code: {DownloadErrorCode} - {IntToHexString((int)DownloadErrorCode)}\n"
                   + "  Api Error Code: " + IntToHexString(ApiErrorCode) + "\n"
                   + "  Non-localized Error Message: " + NonLocalizedErrorMessage + "\n";
        }

        [ExcludeFromCodeCoverage]
        private string IntToHexString(int value)
        {
            // Formats as uppercase hex with no padding, e.g. 255 gives "0xFF" and -1 gives
            // "0xFFFFFFFF".
            return "0x" + value.ToString("X");
        }
    }
}
