/*
 * Strings read by name from Resources.resx (English).
 */
namespace SnagitCommonDotNetRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Resources {
        private static ResourceManager resourceMan;

        internal Resources() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("SnagitCommonDotNetRes.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string AnimatedGif => ResourceManager.GetString("AnimatedGif", Culture);
        public static string BoxAppName => ResourceManager.GetString("BoxAppName", Culture);
        public static string Cancel => ResourceManager.GetString("Cancel", Culture);
        public static string CaptureWindowImage => ResourceManager.GetString("CaptureWindowImage", Culture);
        public static string CaptureWindowVideo => ResourceManager.GetString("CaptureWindowVideo", Culture);
        public static string DeleteHotKeyText => ResourceManager.GetString("DeleteHotKeyText", Culture);
        public static string DiscoverMoreCoachMarkText => ResourceManager.GetString("DiscoverMoreCoachMarkText", Culture);
        public static string DivideHotKeyText => ResourceManager.GetString("DivideHotKeyText", Culture);
        public static string Done => ResourceManager.GetString("Done", Culture);
        public static string DontAskAgain => ResourceManager.GetString("DontAskAgain", Culture);
        public static string DropboxBusinessAppName => ResourceManager.GetString("DropboxBusinessAppName", Culture);
        public static string DropboxPersonalAppName => ResourceManager.GetString("DropboxPersonalAppName", Culture);
        public static string EndHotKeyText => ResourceManager.GetString("EndHotKeyText", Culture);
        public static string Error => ResourceManager.GetString("Error", Culture);
        public static string FileShareToToasterTitle => ResourceManager.GetString("FileShareToToasterTitle", Culture);
        public static string FilesShareToToasterTitle => ResourceManager.GetString("FilesShareToToasterTitle", Culture);
        public static string FinishCamtasiaLiveEditButtonText => ResourceManager.GetString("FinishCamtasiaLiveEditButtonText", Culture);
        public static string FinishCamtasiaLiveEditHeaderText => ResourceManager.GetString("FinishCamtasiaLiveEditHeaderText", Culture);
        public static string FinishPresetButtonText => ResourceManager.GetString("FinishPresetButtonText", Culture);
        public static string FinishPresetHeaderText => ResourceManager.GetString("FinishPresetHeaderText", Culture);
        public static string FontComboAllFonts => ResourceManager.GetString("FontComboAllFonts", Culture);
        public static string FontComboRecentFonts => ResourceManager.GetString("FontComboRecentFonts", Culture);
        public static string GoogleDriveAppName => ResourceManager.GetString("GoogleDriveAppName", Culture);
        public static string HomeHotKeyText => ResourceManager.GetString("HomeHotKeyText", Culture);
        public static string IDS_ERROR_TITLE => ResourceManager.GetString("IDS_ERROR_TITLE", Culture);
        public static string IDS_License_Exit => ResourceManager.GetString("IDS_License_Exit", Culture);
        public static string IDS_License_Register => ResourceManager.GetString("IDS_License_Register", Culture);
        public static string IDS_License_Save_As_Filter => ResourceManager.GetString("IDS_License_Save_As_Filter", Culture);
        public static string IDS_Licensing_OfflineActivation_Url => ResourceManager.GetString("IDS_Licensing_OfflineActivation_Url", Culture);
        public static string IDS_Licensing_OfflineDeactivation_Url => ResourceManager.GetString("IDS_Licensing_OfflineDeactivation_Url", Culture);
        public static string IdentityContent_Body_Expired1 => ResourceManager.GetString("IdentityContent_Body_Expired1", Culture);
        public static string IdentityContent_Body_Expired2 => ResourceManager.GetString("IdentityContent_Body_Expired2", Culture);
        public static string IdentityContent_Body_TrialEnded => ResourceManager.GetString("IdentityContent_Body_TrialEnded", Culture);
        public static string IdentityContent_Headline_Expired1 => ResourceManager.GetString("IdentityContent_Headline_Expired1", Culture);
        public static string IdentityContent_Headline_Expired2 => ResourceManager.GetString("IdentityContent_Headline_Expired2", Culture);
        public static string IdentityContent_Headline_TrialEnded => ResourceManager.GetString("IdentityContent_Headline_TrialEnded", Culture);
        public static string ImageAndVideo => ResourceManager.GetString("ImageAndVideo", Culture);
        public static string InsertHotKeyText => ResourceManager.GetString("InsertHotKeyText", Culture);
        public static string LibraryLocationLocalLocation => ResourceManager.GetString("LibraryLocationLocalLocation", Culture);
        public static string LibraryLocationUserSettingsLocation => ResourceManager.GetString("LibraryLocationUserSettingsLocation", Culture);
        public static string LibraryRestoreFilterDisplayName => ResourceManager.GetString("LibraryRestoreFilterDisplayName", Culture);
        public static string LibraryRestoreTitleText => ResourceManager.GetString("LibraryRestoreTitleText", Culture);
        public static string LinkCopiedText => ResourceManager.GetString("LinkCopiedText", Culture);
        public static string MinusHotKeyText => ResourceManager.GetString("MinusHotKeyText", Culture);
        public static string MissingLibraryAreYouSureText => ResourceManager.GetString("MissingLibraryAreYouSureText", Culture);
        public static string MissingLibraryChooseFolderButtonText => ResourceManager.GetString("MissingLibraryChooseFolderButtonText", Culture);
        public static string MissingLibraryHeaderText => ResourceManager.GetString("MissingLibraryHeaderText", Culture);
        public static string MissingLibraryMissingDriveBodyText => ResourceManager.GetString("MissingLibraryMissingDriveBodyText", Culture);
        public static string MissingLibraryMissingDriveNoMoveBodyText => ResourceManager.GetString("MissingLibraryMissingDriveNoMoveBodyText", Culture);
        public static string MissingLibraryMissingFolderBodyText => ResourceManager.GetString("MissingLibraryMissingFolderBodyText", Culture);
        public static string MissingLibraryMissingFolderNoMoveBodyText => ResourceManager.GetString("MissingLibraryMissingFolderNoMoveBodyText", Culture);
        public static string MissingLibraryQuitSnagitButtonText => ResourceManager.GetString("MissingLibraryQuitSnagitButtonText", Culture);
        public static string MissingLibraryRecreateButtonText => ResourceManager.GetString("MissingLibraryRecreateButtonText", Culture);
        public static string NewProgramOutput => ResourceManager.GetString("NewProgramOutput", Culture);
        public static string OcrProgressText => ResourceManager.GetString("OcrProgressText", Culture);
        public static string Ok => ResourceManager.GetString("Ok", Culture);
        public static string OnboardingScreenshotExample => ResourceManager.GetString("OnboardingScreenshotExample", Culture);
        public static string OnboardingVideoExample => ResourceManager.GetString("OnboardingVideoExample", Culture);
        public static string OneDriveBusinessAppName => ResourceManager.GetString("OneDriveBusinessAppName", Culture);
        public static string OneDrivePersonalAppName => ResourceManager.GetString("OneDrivePersonalAppName", Culture);
        public static string OutputNoneTitle => ResourceManager.GetString("OutputNoneTitle", Culture);
        public static string OutputOptions => ResourceManager.GetString("OutputOptions", Culture);
        public static string OutputProgressBarBody => ResourceManager.GetString("OutputProgressBarBody", Culture);
        public static string OutputProgressBarTitle => ResourceManager.GetString("OutputProgressBarTitle", Culture);
        public static string PageDownHotKeyText => ResourceManager.GetString("PageDownHotKeyText", Culture);
        public static string PageUpHotKeyText => ResourceManager.GetString("PageUpHotKeyText", Culture);
        public static string PlusHotKeyText => ResourceManager.GetString("PlusHotKeyText", Culture);
        public static string PrintScreenHotKeyText => ResourceManager.GetString("PrintScreenHotKeyText", Culture);
        public static string ProgramOutputImageReady => ResourceManager.GetString("ProgramOutputImageReady", Culture);
        public static string ProgramOutputJascPaintShopPro => ResourceManager.GetString("ProgramOutputJascPaintShopPro", Culture);
        public static string ProgramOutputPaint => ResourceManager.GetString("ProgramOutputPaint", Culture);
        public static string ProgramOutputPaintShopPro => ResourceManager.GetString("ProgramOutputPaintShopPro", Culture);
        public static string ProgramOutputPhotoshop => ResourceManager.GetString("ProgramOutputPhotoshop", Culture);
        public static string ProgramOutputWinMediaPlayer => ResourceManager.GetString("ProgramOutputWinMediaPlayer", Culture);
        public static string RegainFocusAfterLeavingCoachmarkBody => ResourceManager.GetString("RegainFocusAfterLeavingCoachmarkBody", Culture);
        public static string RegainFocusAfterLeavingCoachmarkTitle => ResourceManager.GetString("RegainFocusAfterLeavingCoachmarkTitle", Culture);
        public static string ShareCanceledText => ResourceManager.GetString("ShareCanceledText", Culture);
        public static string ShareFailedErrorDialogTitle => ResourceManager.GetString("ShareFailedErrorDialogTitle", Culture);
        public static string ShareHistoryTimeText => ResourceManager.GetString("ShareHistoryTimeText", Culture);
        public static string SharedText => ResourceManager.GetString("SharedText", Culture);
        public static string SnagThemeFilterLabel => ResourceManager.GetString("SnagThemeFilterLabel", Culture);
        public static string SnagitLibraryDialogTitle => ResourceManager.GetString("SnagitLibraryDialogTitle", Culture);
        public static string ToasterBodyText => ResourceManager.GetString("ToasterBodyText", Culture);
        public static string ToasterHeaderText => ResourceManager.GetString("ToasterHeaderText", Culture);
        public static string ToolArrowDescription => ResourceManager.GetString("ToolArrowDescription", Culture);
        public static string ToolBlurDescription => ResourceManager.GetString("ToolBlurDescription", Culture);
        public static string ToolCalloutDescription => ResourceManager.GetString("ToolCalloutDescription", Culture);
        public static string ToolCropDescription => ResourceManager.GetString("ToolCropDescription", Culture);
        public static string ToolCutoutDescription => ResourceManager.GetString("ToolCutoutDescription", Culture);
        public static string ToolEraseDescription => ResourceManager.GetString("ToolEraseDescription", Culture);
        public static string ToolFavoritesDescription => ResourceManager.GetString("ToolFavoritesDescription", Culture);
        public static string ToolFillDescription => ResourceManager.GetString("ToolFillDescription", Culture);
        public static string ToolHighlightDescription => ResourceManager.GetString("ToolHighlightDescription", Culture);
        public static string ToolLineDescription => ResourceManager.GetString("ToolLineDescription", Culture);
        public static string ToolMagicWandDescription => ResourceManager.GetString("ToolMagicWandDescription", Culture);
        public static string ToolMagnifyDescription => ResourceManager.GetString("ToolMagnifyDescription", Culture);
        public static string ToolMoveDescription => ResourceManager.GetString("ToolMoveDescription", Culture);
        public static string ToolPen => ResourceManager.GetString("ToolPen", Culture);
        public static string ToolSelection => ResourceManager.GetString("ToolSelection", Culture);
        public static string ToolShape => ResourceManager.GetString("ToolShape", Culture);
        public static string ToolSimplifiedUIDescription => ResourceManager.GetString("ToolSimplifiedUIDescription", Culture);
        public static string ToolStampDescription => ResourceManager.GetString("ToolStampDescription", Culture);
        public static string ToolStepDescription => ResourceManager.GetString("ToolStepDescription", Culture);
        public static string ToolTextDescription => ResourceManager.GetString("ToolTextDescription", Culture);
        public static string ToolsMoreButtonToolTip => ResourceManager.GetString("ToolsMoreButtonToolTip", Culture);
        public static string TourCompleteTitle => ResourceManager.GetString("TourCompleteTitle", Culture);
        public static string UpdaterCheckForUpdatesGenericError => ResourceManager.GetString("UpdaterCheckForUpdatesGenericError", Culture);
        public static string UpdaterCheckingForUpdatesHeader => ResourceManager.GetString("UpdaterCheckingForUpdatesHeader", Culture);
        public static string UpdaterDownloadConnectionErrorMessage => ResourceManager.GetString("UpdaterDownloadConnectionErrorMessage", Culture);
        public static string UpdaterDownloadGenericErrorMessage => ResourceManager.GetString("UpdaterDownloadGenericErrorMessage", Culture);
        public static string UpdaterDownloadInvalidHashcodeErrorMessage => ResourceManager.GetString("UpdaterDownloadInvalidHashcodeErrorMessage", Culture);
        public static string UpdaterDownloadLocalFileErrorMessage => ResourceManager.GetString("UpdaterDownloadLocalFileErrorMessage", Culture);
        public static string UpdaterDownloadRemoteFileErrorMessage => ResourceManager.GetString("UpdaterDownloadRemoteFileErrorMessage", Culture);
        public static string UpdaterDownloadingUpdatesHeader => ResourceManager.GetString("UpdaterDownloadingUpdatesHeader", Culture);
        public static string UpdaterInstallBlockedMessage => ResourceManager.GetString("UpdaterInstallBlockedMessage", Culture);
        public static string UpdaterWindowReleaseNotesDescriptionMinor => ResourceManager.GetString("UpdaterWindowReleaseNotesDescriptionMinor", Culture);
        public static string UpdaterWindowReleaseNotesHeader => ResourceManager.GetString("UpdaterWindowReleaseNotesHeader", Culture);
        public static string UpdaterWindowReleaseNotesLaterButton => ResourceManager.GetString("UpdaterWindowReleaseNotesLaterButton", Culture);
        public static string UpdaterWindowReleaseNotesUpdateNowButton => ResourceManager.GetString("UpdaterWindowReleaseNotesUpdateNowButton", Culture);
        public static string UpdaterWindowTitle => ResourceManager.GetString("UpdaterWindowTitle", Culture);
        public static string UploadingMultipleText => ResourceManager.GetString("UploadingMultipleText", Culture);
        public static string UploadingText => ResourceManager.GetString("UploadingText", Culture);
        public static string iCloudAppName => ResourceManager.GetString("iCloudAppName", Culture);
    }
}
