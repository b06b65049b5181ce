/*
 * Small static helpers that name an upload after its file, read the running product version, and
 * run a function on a new STA thread while its result is awaited.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Threading.Tasks;

namespace PluginCommon.Utils
{
    public static class UtilityMethods
    {
        public static string GetUploadFileName(string filePath)
        {
            var fileName = Path.GetFileNameWithoutExtension(filePath);
            // GetTempPath ends with a backslash and GetDirectoryName does not, hence the appended
            // one; the match is an exact string comparison.
            var isTempFolder = (Path.GetDirectoryName(filePath) + "\\" == Path.GetTempPath());

            // Example: report.mp4 outside the temp folder yields "report". A GUID-named or temp
            // file yields its creation time as year-month-day_hour-minute-second.
            if (!Guid.TryParse(fileName, out var result) && !isTempFolder)
            {
                return fileName;
            }
            else
            {
                var fileInfo = new FileInfo(filePath);
                return fileInfo.CreationTime.ToString("yyyy'-'MM'-'dd'_'HH'-'mm'-'ss", CultureInfo.InvariantCulture);
            }
        }

        public static string GetProductVersion()
        {
            var mainModule = Process.GetCurrentProcess().MainModule;
            if (mainModule == null)
            {
                return string.Empty;
            }
            var fileVersion = mainModule.FileVersionInfo.ProductVersion;
            var plusIndex = fileVersion.IndexOf('+');
            if (plusIndex != -1)
            {
                fileVersion = fileVersion.Substring(0, plusIndex);
            }

            var version = new Version(fileVersion);

            return version.ToString(3);
        }

        public static async Task<T> CallOnBackgroundThreadAsync<T>(Func<T> func)
        {
            var result = default(T);
            Exception error = null;
            // Exceptions are caught on the thread and rethrown to the caller with their original
            // stack trace. Join runs on a pool task, so the caller is not blocked.
            var thread = new Thread(() => { try { result = func(); } catch (Exception ex) { error = ex; } });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            await Task.Factory.StartNew(thread.Join);
            if (error != null)
            {
                ExceptionDispatchInfo.Capture(error).Throw();
            }
            return result;
        }
    }
}
