namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// The "error" of an OAuth2 token response. None when the value is missing or unknown.
    /// </summary>
    public enum AccessTokenError
    {
        None,
        InvalidRequest,
        InvalidClient,
        InvalidGrant
    }
}
