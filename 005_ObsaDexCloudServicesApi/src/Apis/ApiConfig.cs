/*
 * Holds a single base URL string, fixed once at construction.
 */
namespace ObsaDex.CloudServices.Api.Apis
{
    public class ApiConfig
    {
        public string BaseUrl { get; }

        public ApiConfig(string baseUrl)
        {
            BaseUrl = baseUrl;
        }
    }
}
