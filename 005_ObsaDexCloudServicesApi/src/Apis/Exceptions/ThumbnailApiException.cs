/*
 * Exception for thumbnail API errors, with the usual constructors: none, a message, or a message
 * and an inner exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Exceptions
{
    public class ThumbnailApiException : Exception
    {
        public ThumbnailApiException()
        {
        }

        public ThumbnailApiException(string message) : base(message)
        {
        }

        public ThumbnailApiException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
