/*
 * Declares one callback, OnRefreshLicenseInfo, which receives a SnagitLicenseInfo.
 */
namespace SnagitCommonDotNet.Licensing
{
    public interface ILicensingInterop
    {
        void OnRefreshLicenseInfo(SnagitLicenseInfo licenseInfo);
    }
}
