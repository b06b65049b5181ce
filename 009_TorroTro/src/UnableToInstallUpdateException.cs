/*
 * Thrown by Updater.InstallUpdate when hash verification, file access or starting the installer
 * fails. The original exception is kept as the inner exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    [
        ExcludeFromCodeCoverage
    ]
    public class UnableToInstallUpdateException : Exception
    {
        public UnableToInstallUpdateException()
        {
        }

        public UnableToInstallUpdateException(string message) : base(message)
        {
        }

        public UnableToInstallUpdateException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
