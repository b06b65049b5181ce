/*
 * Asks WinINet whether the machine has an internet connection.
 */
using System.Runtime.InteropServices;

namespace PluginCommon.Utils
{
    public static class NativeMethods
    {
        [DllImport("wininet.dll")]
        private static extern bool InternetGetConnectedState(out int flags, int reserved);

        public static bool IsConnectedToInternet()
        {
            // The connection-type flags are thrown away; only the true or false result counts.
            return InternetGetConnectedState(out _, 0);
        }
    }
}
