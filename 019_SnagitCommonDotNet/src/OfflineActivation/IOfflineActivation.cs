/*
 * Shows an offline activation dialog for a certificate request string, and a deactivation dialog
 * that returns a bool.
 */
using SnagitCommonDotNet.OfflineActivation.UI;

namespace SnagitCommonDotNet.OfflineActivation
{
    public interface IOfflineActivation
    {
        OfflineActivationDialogResult ShowOfflineActivationDialog(
            string activationCertificateRequest);

        bool ShowOfflineDeactivationDialog();
    }
}
