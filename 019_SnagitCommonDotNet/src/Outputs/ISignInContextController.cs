/*
 * Supplies the client id and secret, the access, sign-in and refresh tokens, and sign-in state,
 * along with sign-in and sign-out calls.
 */
namespace SnagitCommonDotNet.Outputs
{
    public interface ISignInContextController
    {
        string GetClientId();
        string GetAccessToken();
        string GetSignInToken();
        string GetRefreshToken();
        bool IsUserSignedIn();
        bool SignOut();
        void SignInAsync();
        string GetClientSecret();
    }
}
