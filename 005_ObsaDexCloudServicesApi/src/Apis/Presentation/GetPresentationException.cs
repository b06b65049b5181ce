/*
 * Like DeletePresentationException, derives straight from Exception, so a catch of
 * PresentApiException misses it.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class GetPresentationException : Exception
    {
        public GetPresentationException() { }
        public GetPresentationException(string message) : base(message) { }
        public GetPresentationException(string message, Exception inner) :
            base(message, inner) { }
    }
}
