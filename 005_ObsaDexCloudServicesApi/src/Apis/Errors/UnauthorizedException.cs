/*
 * Exception for an unauthorized request, with the usual constructors: none, a message, or a
 * message and an inner exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Errors
{
    public class UnauthorizedException : Exception
    {
        public UnauthorizedException()
        {
        }

        public UnauthorizedException(string message) : base(message)
        {
        }

        public UnauthorizedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
