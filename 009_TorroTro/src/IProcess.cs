/*
 * Creates and starts a Process from a ProcessStartInfo.
 */
using System.Diagnostics;

namespace TorroTro
{
    internal interface IProcess
    {
        Process Create(ProcessStartInfo startInfo);

        void Start(Process process);
    }
}
