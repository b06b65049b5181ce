/*
 * Derives from PresentApiException; FolderApi's TranslateException returns it for BadRequest and
 * NotFound responses, wrapping the original error.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Presentation
{
    public class EntityNotFoundException : PresentApiException
    {
        public EntityNotFoundException() { }
        public EntityNotFoundException(string message) : base(message) { }
        public EntityNotFoundException(string message, Exception inner) :
            base(message, inner) { }
    }
}
