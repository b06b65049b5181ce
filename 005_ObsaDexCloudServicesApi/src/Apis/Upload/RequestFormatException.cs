/*
 * StorageApiException subtype that FileMetadataApi raises for status 422, with the response
 * content as its message.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
    public class RequestFormatException : StorageApiException
    {
        public RequestFormatException()
        {
        }

        public RequestFormatException(string message) : base(message)
        {
        }

        public RequestFormatException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
