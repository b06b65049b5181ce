/*
 * Base exception for the presentation API, with the usual constructors; UnauthorizedUserException
 * derives from it.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class PresentApiException : Exception
    {
        public PresentApiException() { }
        public PresentApiException(string message) : base(message) { }
        public PresentApiException(string message, Exception inner) :
            base(message, inner) { }
    }
}
