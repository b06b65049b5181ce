/*
 * Exception type deriving straight from Exception, not PresentApiException, so catching that base
 * does not catch it.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class DeletePresentationException : Exception
    {
        public DeletePresentationException() { }
        public DeletePresentationException(string message) : base(message) { }
        public DeletePresentationException(string message, Exception inner) :
            base(message, inner) { }
    }
}
