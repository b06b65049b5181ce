/*
 * Exception type with the three usual constructors: none, a message, or a message plus an inner
 * exception.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis
{
    public class ObjectModifiedException : Exception
    {
        public ObjectModifiedException()
        {
        }

        public ObjectModifiedException(string message) : base(message)
        {
        }

        public ObjectModifiedException(string message, Exception inner) : base(message, inner)
        {
        }
    }
}
