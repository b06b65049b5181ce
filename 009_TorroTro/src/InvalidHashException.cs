/*
 * Thrown by HashUtility when a file's computed hash differs from the expected one. Updater turns
 * it into a download error or an install failure.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace TorroTro
{
    [
        ExcludeFromCodeCoverage
    ]
    public class InvalidHashException : Exception
    {
        public InvalidHashException()
        {
        }

        public InvalidHashException(string message) : base(message)
        {
        }

        public InvalidHashException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
