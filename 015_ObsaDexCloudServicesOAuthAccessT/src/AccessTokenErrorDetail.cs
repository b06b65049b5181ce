namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    /// <summary>
    /// The "error_detail" of a token response. None when the value is missing or unknown.
    /// </summary>
    public enum AccessTokenErrorDetail
    {
        None,
        InvalidScope,
        InvalidCredentials,
        GoogleApiFailure,
        UserAlreadyExists,
        InternalError,
        UserUsesGoogleCredentials,
        UserUsesTwitterCredentials
    }
}
