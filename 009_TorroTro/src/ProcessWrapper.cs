using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    /// <summary>
    /// Wrapper for the statically created <see cref="Process"/> class.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ProcessWrapper : IProcess
    {
        /// <summary>
        /// Wrapper for statically creating a <see cref="Process"/> object.
        /// </summary>
        /// <remarks>Assumes the given <see cref="ProcessStartInfo"/> is not null.</remarks>
        /// <param name="startInfo">Parameter used to create the <see cref="Process"/> object.</param>
        /// <returns>The created <see cref="Process"/> object.</returns>
        public Process Create(ProcessStartInfo startInfo)
        {
            return new Process
            {
                StartInfo = startInfo
            };
        }

        /// <summary>
        /// Starts the given process.
        /// </summary>
        /// <remarks>Asumes the given <see cref="Process"/> is not null.</remarks>
        public void Start(Process process)
        {
            process.Start();
        }
    }
}
