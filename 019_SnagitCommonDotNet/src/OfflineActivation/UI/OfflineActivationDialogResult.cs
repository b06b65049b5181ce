using System.Diagnostics.CodeAnalysis;

namespace SnagitCommonDotNet.OfflineActivation.UI
{
    /// <summary>
    /// Modeling the result of offline activation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    public class OfflineActivationDialogResult
    {
        /// <summary>
        /// Gets the dialog result. Indicates if the dialog was accepted or not.
        /// </summary>
        public bool DialogResult { get; }

        /// <summary>
        /// Gets the license certificate.
        /// </summary>
        public string LicenseCertificateFromWeb { get; }

        /// <summary>
        /// Creates a new instance of the <see cref="OfflineActivationDialogResult"/> class.
        /// </summary>
        public OfflineActivationDialogResult()
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="OfflineActivationDialogResult"/> class.
        /// </summary>
        /// <param name="dialogResult">DialogResult.</param>
        /// <param name="licenseCertificateFromWeb">License certificate from web.</param>
        public OfflineActivationDialogResult(bool dialogResult, string licenseCertificateFromWeb)
        {
            // The parameterless constructor leaves DialogResult false and the certificate null.
            DialogResult = dialogResult;
            LicenseCertificateFromWeb = licenseCertificateFromWeb;
        }
    }
}
