/*
 * Caller-supplied settings for a download: a required target folder, an optional proxy list and
 * three flags. The folder is fixed at construction and checked there. HighPriority and
 * AllowDownloadingOverMeteredConnection can only be set through the three-argument constructor, so
 * they stay false otherwise. ProxyList and DisableAutomaticRetry remain settable afterwards.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    public sealed class DownloadOptions
    {
        public string DownloadLocation { get; }

        public string ProxyList { get; set; } = string.Empty;

        public DownloadOptions(string downloadFolder)
        {
            // Rejects null, empty and whitespace-only folders with an ArgumentException, before
            // any property is assigned.
            if (string.IsNullOrWhiteSpace(downloadFolder)) throw new ArgumentException(nameof(downloadFolder));
            DownloadLocation = downloadFolder;
        }

        public DownloadOptions(string downloadFolder, bool highPriority,
            bool allowDownloadingOverMeteredConnection)
            : this(downloadFolder)
        {
            HighPriority = highPriority;
            AllowDownloadingOverMeteredConnection = allowDownloadingOverMeteredConnection;
        }

        public bool HighPriority { get; }

        public bool AllowDownloadingOverMeteredConnection { get; }

        public bool DisableAutomaticRetry { get; set; }
        
        [ExcludeFromCodeCoverage]
        public override string ToString()
        {
            return "Download Options:\n"
                   + "  Download Location: " + DownloadLocation + "\n"
                   + $"  High Priority: {HighPriority}\n"
                   + $"  Allow Download Over Metered Connection: {AllowDownloadingOverMeteredConnection}\n"
                   + $"  Disable Automatic Retry: {DisableAutomaticRetry}\n"
                   + "  Proxy List: " + ProxyList + "\n";
        }
    }
}
