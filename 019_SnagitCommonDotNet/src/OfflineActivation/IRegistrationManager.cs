/*
 * Supplies a deactivation certificate request string and a ShutdownSnagit call.
 */
namespace SnagitCommonDotNet.OfflineActivation
{
    public interface IRegistrationManager
    {
        string GetDeactivationCertificateRequest();

        void ShutdownSnagit();
    }
}
