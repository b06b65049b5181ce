/*
 * Exception for a forbidden request, with the usual constructors: none, a message, or a message
 * and an inner exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Errors
{
    public class ForbiddenException : Exception
    {
        public ForbiddenException()
        {
        }

        public ForbiddenException(string message) : base(message)
        {
        }

        public ForbiddenException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
