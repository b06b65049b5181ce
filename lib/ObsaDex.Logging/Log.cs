/*
 * The parts' log: one line per call, with time and level, to the trace listeners of the process
 * (configured in the program's .config, or added in code).
 */
using System;
using System.Diagnostics;
using System.Globalization;

namespace ObsaDex.Logging
{
    public static class Log
    {
        public static void Verbose(string message) { Write("Verbose", message); }

        public static void Info(string message) { Write("Info", message); }

        public static void Warning(string message) { Write("Warning", message); }

        public static void Error(string message) { Write("Error", message); }

        public static void Exception(Exception exception) { Write("Exception", exception?.ToString()); }

        private static void Write(string level, string message)
        {
            Trace.WriteLine(string.Format(CultureInfo.InvariantCulture, "{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}", DateTime.Now, level, message));
        }
    }
}
