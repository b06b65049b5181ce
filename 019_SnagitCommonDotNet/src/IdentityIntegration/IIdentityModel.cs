/*
 * Holds identity state as settable properties (product data, user profile, license info, active
 * sign-in type and two flags). Populate fills this state and RefreshUserData updates the user
 * data.
 */
using Identity.Product.Services.Model;
using SnagitCommonDotNet.Licensing;

namespace SnagitCommonDotNet.IdentityIntegration
{
    public interface IIdentityModel
    {
        ProductData ProductData { get; set; }
        UserProfile UserData { get; set; }
        SnagitLicenseInfo LicenseInfo { get; set; }
        SignInType ActiveSignInType{ get; set; }
        bool SignInRefused { get; set; }
        bool SnagitIsClosing { get; set; }

        void Populate();
        void RefreshUserData();
    }
}
