/*
 * Reports whether the Windows Search service is running and launches the system's search
 * troubleshooter.
 */
using System;
using System.Diagnostics;
using System.ServiceProcess;

namespace Library.WindowsSearch
{
    internal static class WindowsSearchService
    {
        public static bool IsRunning()
        {
            try
            {
                // A missing service or an access error throws and counts as not running, as does
                // any state other than Running, such as StartPending.
                using (ServiceController controller = new ServiceController("WSearch"))
                {
                    return controller.Status == ServiceControllerStatus.Running;
                }
            }
            catch (Exception)
            {
                return false;
            }
        }
        public static void RunTroubleshooter()
        {
            Process.Start("msdt.exe", "/id SearchDiagnostic");
        }
    }
}
