namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    /// <summary>
    /// The fixed message boxes. Each entry carries its category and resource keys, title key
    /// first, then message key, as on <see cref="ContextualMessageBoxType"/>.
    /// </summary>
    public enum MessageBoxType
    {
        [MessageBoxDescription(MessageBoxCategory.Ocr, "IDS_ERROR_TITLE", "OcrFailedToPrepareDocument")]
        OcrFailedToPrepareDocument,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "IDS_ERROR_TITLE", "OcrFailedToGrabText")]
        OcrFailedToGrabText,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "IDS_ERROR_TITLE", "OcrOutOfMemory")]
        OcrOutOfMemory,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "IDS_ERROR_TITLE", "OcrOutOfDiskSpace")]
        OcrOutOfDiskSpace,
        [MessageBoxDescription(MessageBoxCategory.Ocr, "IDS_ERROR_TITLE", "OcrUnknownError")]
        OcrUnknownError,
        [MessageBoxDescription(MessageBoxCategory.Uncategorized, "UpdaterTitle", "UpdaterUpToDate")]
        UpdaterUpToDate,
        /// <summary>
        /// Yes installs again later; No opens the help page for failed installs.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Uncategorized, "UpdaterTitle", "UpdaterUnableToInstall")]
        UpdaterUnableToInstall,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "IDS_ERROR_TITLE", "LicenseTrialResetFailure")]
        LicenseTrialResetFailure,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "IDS_ERROR_TITLE", "PassiveLicenseInvalid")]
        PassiveLicenseInvalid,
        /// <summary>
        /// No opens the support contact page.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Licensing, "IDS_ERROR_TITLE", "LicenseDisabled")]
        LicenseDisabled,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "IDS_ERROR_TITLE", "LicenseSaveAsError")]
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
