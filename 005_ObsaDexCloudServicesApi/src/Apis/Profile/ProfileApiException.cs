/*
 * ProfileApi's TranslateException returns this for statuses other than 401, 404 and 409, with the
 * response content as message.
 */
using System;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    public class ProfileApiException : Exception
    {
        public ProfileApiException() { }
        public ProfileApiException(string message) : base(message) { }
        public ProfileApiException(string message, Exception inner) :
            base(message, inner) { }
    }
}
