namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    /// <summary>
    /// The fixed message boxes. Each entry carries its category and resource keys, title key
    /// first, then message key, as on <see cref="ContextualMessageBoxType"/>.
    /// </summary>
    public enum MessageBoxType
    {
        [MessageBoxDescription(MessageBoxCategory.Ocr, "OcrTitle", "OcrFailedToPrepareDocument")]
        OcrFailedToPrepareDocument,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "OcrTitle", "OcrFailedToGrabText")]
        OcrFailedToGrabText,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "OcrTitle", "OcrOutOfMemory")]
        OcrOutOfMemory,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "OcrTitle", "OcrOutOfDiskSpace")]
        OcrOutOfDiskSpace,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "OcrTitle", "OcrUnknownError")]
        OcrUnknownError,
        [MessageBoxDescription(MessageBoxCategory.Uncategorized, "UpdaterTitle", "UpdaterUpToDate")]
        UpdaterUpToDate,
        /// <summary>
        /// Yes installs again later; No opens the help page for failed installs.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Uncategorized, "UpdaterTitle", "UpdaterUnableToInstall")]
        UpdaterUnableToInstall,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "LicenseTrialResetFailure")]
        LicenseTrialResetFailure,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "PassiveLicenseInvalid")]
        PassiveLicenseInvalid,
        /// <summary>
        /// No opens the support contact page.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "LicenseDisabled")]
        LicenseDisabled,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "LicenseSaveAsError")]
        LicenseSaveAsError,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "LicenseOfflineActivationCancelConfirmation")]
        LicenseOfflineActivationCancelConfirmation,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "LicenseDeactivationConfirmation")]
        LicenseDeactivationConfirmation,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicenseTitle", "TrialSetupCancelled")]
        TrialSetupCancelled,
        /// <summary>
        /// Button 1 goes on; any other choice stops.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Library, "ConfirmationMustDiscardOrSaveTitle", "ConfirmationMustDiscardOrSave")]
        ConfirmationMustDiscardOrSave
    }
}
