/*
 * StorageApiException subtype with the three usual constructors, so a catch for
 * StorageApiException also catches it.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class InvalidCloudFileException : StorageApiException
    {
        public InvalidCloudFileException()
        {
        }

        public InvalidCloudFileException(string message) : base(message)
        {
        }

        public InvalidCloudFileException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
