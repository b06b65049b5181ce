using System;
using ObsaDex.CloudServices.Api.Apis.Upload;

namespace ObsaDex.CloudServices.Api.Apis.Profile
{
    /// <summary>
    /// Thrown when saving/lookup shows errors indicating no record was found in the API
    /// </summary>
    public class ProfileNotFoundException : StorageApiException
    {
        public ProfileNotFoundException() { }
        public ProfileNotFoundException(string message) : base(message) { }
        public ProfileNotFoundException(string message, Exception inner) :
            base(message, inner) { }
    }
}
