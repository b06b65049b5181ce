namespace Identity.Product.Services.Impl.TokenConverter.Metadata
{
    /// <summary>
    /// Claims of the access token that the converter reads.
    /// </summary>
    internal static class ClaimNames
    {
        public const string ObsaDexId = "obsadex_id";
        public const string IsActivated = "is_activated";
    }
}
