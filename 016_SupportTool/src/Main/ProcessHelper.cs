/*
 * Process control for the support tool: one running instance, and closing and reopening the
 * selected product by the process names and install path its config file gave.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace SupportTool.Main
{
    static class ProcessHelper
    {
        private const int _closeTimeoutMilliseconds = 10000;

        /// <summary>
        /// Ends this process when another support tool is already running.
        /// </summary>
        public static void RestrictToSingleInstance()
        {
            var current = Process.GetCurrentProcess();
            if (Process.GetProcessesByName(current.ProcessName).Any(p => p.Id != current.Id))
            {
                Environment.Exit(0);
            }
        }

        /// <summary>
        /// Asks every process of the product to close; true when none is left running.
        /// </summary>
        public static bool CloseProduct()
        {
            foreach (var process in ConfigFileHelper.ProcessNames.SelectMany(Process.GetProcessesByName))
            {
                process.CloseMainWindow();
                if (!process.WaitForExit(_closeTimeoutMilliseconds))
                {
                    return false;
                }
            }
            return true;
        }

        public static void OpenProduct()
        {
            var exePath = Environment.ExpandEnvironmentVariables(Properties.Product.Default.ProductExeInstallPath ?? "");
            if (File.Exists(exePath))
            {
                Process.Start(exePath);
            }
        }
    }
}
