/*
 * Base exception for storage errors; InvalidCloudFileException and RequestFormatException derive
 * from it, so one catch handles all three.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class StorageApiException : Exception
    {
        public StorageApiException()
        {
        }

        public StorageApiException(string message) : base(message)
        {
        }

        public StorageApiException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
