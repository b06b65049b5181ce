namespace Identity.Product.Services.Impl
{
    internal static class TokenConstants
    {
        /// <summary>
        /// User environment variable holding a token response (JSON) used on the Stage server in
        /// place of the browser sign-in.
        /// </summary>
        public const string Auth0AccessTokenEnvVariable = "IDENTITY_STAGE_ACCESS_TOKEN";
    }
}
