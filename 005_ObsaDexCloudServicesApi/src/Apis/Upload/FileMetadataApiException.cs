/*
 * Fallback exception that FileMetadataApi raises for failed responses whose status code has no
 * more specific mapping.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class FileMetadataApiException : Exception
    {
        public FileMetadataApiException()
        {
        }

        public FileMetadataApiException(string message) : base(message)
        {
        }

        public FileMetadataApiException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
