/*
 * Event data for Updater's InstallExit event, holding the installer process's exit code.
 */
using System;

namespace TorroTro
{
    public sealed class InstallExitArgs : EventArgs
    {
        public int ExitCode { get; set; }
    }
}
