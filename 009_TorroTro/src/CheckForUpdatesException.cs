/*
 * Exception type for failed update checks. Updater wraps HTTP, timeout, argument, cancellation and
 * communication failures in it, keeping the cause as the inner exception.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    [
        ExcludeFromCodeCoverage
    ]
    public class CheckForUpdatesException : Exception
    {
        public CheckForUpdatesException()
        {
        }
        public CheckForUpdatesException(string message) : base(message)
        {
        }
        public CheckForUpdatesException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
