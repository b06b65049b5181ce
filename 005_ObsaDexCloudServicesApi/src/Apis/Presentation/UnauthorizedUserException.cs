/*
 * A PresentApiException for an unauthorized user, so handlers that catch the base type also catch
 * this one.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class UnauthorizedUserException : PresentApiException
    {
        public UnauthorizedUserException() { }
        public UnauthorizedUserException(string message) : base(message) { }
        public UnauthorizedUserException(string message, Exception inner) :
            base(message, inner) { }
    }
}
