/*
 * Exception carrying an upload failure message and, optionally, the inner exception that caused
 * it.
 */
using System;

namespace ObsaDex.CloudServices.Api.Clients.Upload
{
    public class UploadFailedException : Exception
    {
        public UploadFailedException()
        {
        }

        public UploadFailedException(string message) : base(message)
        {
        }

        public UploadFailedException(string message, Exception inner)
            : base(message, inner)
        {
        }
    }
}
