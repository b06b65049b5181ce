namespace SnagitCommonDotNet.Utilities.MessageBoxes
{
    /// <summary>
    /// This enum represents unique error message situations
    /// 
    /// This is similar in idea to HijackableMessageBoxType in Snagit.Capture
    /// with the following notable exceptions;
    ///
    ///    Dynamic content - Messages need the ability to insert dynamically generated content, provided from C++ or C#
    ///    
    ///    Sharable        - As the message box content will be entirely handled in common, then an enum need only be 
    ///                      added here once to enable cross Snagit application use
    /// 
    /// </summary>
    public enum ContextualMessageBoxType
    {
        /// <summary>
        /// Each entry carries its category and resource keys; one key is the message, and two keys
        /// are title then message.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Capture, "ErrorInvalidProfileFile")]
        InvalidProfileFile,
        /// <summary>
        /// Title key first, then message key.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Capture, "PresetImportErrorTitle", "PresetImportErrorMessage")]
        InvalidPresetFile,
        /// <summary>
        /// Only a category is given here, with no resource key.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.Plugin)]
        PluginOutputError,
        [MessageBoxDescription(MessageBoxCategory.AssetStore, "UnableToDownloadAssetMsg")]
        UnableToDownloadAsset,
        [MessageBoxDescription(MessageBoxCategory.Template, "TemplateImportErrorMessage")]
        ProblemInstallingTemplate,
        [MessageBoxDescription(MessageBoxCategory.Template, "ErrorDisplayingTemplateMessage")]
        UnsupportedTemplateObjectType,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleTemplateInstallMinorMessage")]
        IncompatibleTemplateMinor,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleButUsableTemplateInstallMinorMessage")]
        IncompatibleButUsableTemplateMinor,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleTemplateInstallMajorMessage")]
        IncompatibleTemplateMajor,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleTemplatesInstallMinorMessage")]
        IncompatibleTemplatesMinor,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleTemplatesInstallMajorMessage")]
        IncompatibleTemplatesMajor,
        [MessageBoxDescription(MessageBoxCategory.Template, "IncompatibleButUsableTemplatesInstallMinorMessage")]
        IncompatibleButUsableTemplatesMinor,
        [MessageBoxDescription(MessageBoxCategory.Stamp, "StampFolderError")]
        UnableToChangeStampFolder,
        [MessageBoxDescription(MessageBoxCategory.Theme, "ToolThemeDeleteConfirmationMsg")]
        DeleteThemeConfirmation,
        [MessageBoxDescription(MessageBoxCategory.Theme, "ThemeFontsCopyrightWarningMessage")]
        ThemeFontCopyrightCheck,
        [MessageBoxDescription(MessageBoxCategory.Licensing, "LicensingUnableToStartError")]
        LicensingUnableToStartError,
        [MessageBoxDescription(MessageBoxCategory.Printer, "ErrorInvalidPrinterNameLength")]
        InvalidPrinterNameLength,
        [MessageBoxDescription(MessageBoxCategory.VideoFromImages, "ErrorVfiUnknownWithErrorCode")]
        VfiUnknownErrorWithErrorCode,
        [MessageBoxDescription(MessageBoxCategory.Save, "SaveImagePrompt")]
        SaveImagePrompt,
        /// <summary>
        /// No category is given here, only the message key.
        /// </summary>
        [MessageBoxDescription( "UnsavedImagePrompt" )]
        UnsavedImagePrompt,
        [MessageBoxDescription(MessageBoxCategory.Library, "ErrorConversionDatastoreFailedToOpen")]
        FailedToLoadDatastoreForConversion,
        /// <summary>
        /// Title key first, then message key.
        /// </summary>
        [MessageBoxDescription(MessageBoxCategory.VideoRecovery, "RecoverVideoCompleteTitle", "RecoverVideoCompleteMessage")]	
        RecoveryFinished,
		/// <summary>
		/// General fallback for errors with no more specific entry.
		/// </summary>
		[MessageBoxDescription(MessageBoxCategory.Uncategorized, "UnexpectedErrorOccurred")]
        UnexpectedErrorOccurred
    }
}
