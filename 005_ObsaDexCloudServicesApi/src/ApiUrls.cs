namespace ObsaDex.CloudServices.Api
{
    /// <summary>
    /// The service hosts the clients use when no base url is given.
    /// </summary>
    public static class ApiUrls
    {
        public const string StorageBaseUrl = "https://storage.vendor.example/";

        public const string AssetBaseUrl = "https://assets.vendor.example/";
    }
}
