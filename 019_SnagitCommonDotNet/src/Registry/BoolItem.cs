/*
 * Declares the program's on/off registry settings, one enum member per setting. Each member
 * carries a ConfigItem attribute that gives the stored value name, the value kind, a default, a
 * root and a key path. Members are what callers pass to the BoolItem overloads of GetValue and
 * SetValue on IRegistryConfig. As a result, the attribute arguments, not the member name, decide
 * where a setting is kept. Every entry declares DWord as its kind, and the roots are split between
 * HKLM and HKCU.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	#region Enumerations

	/// <summary>
	/// Enumeration of Snagit registry boolean configuration items.
	/// Each item is decorated with ConfigItem attribute defining registry path, root key, and default value.
	/// </summary>
	public enum BoolItem
	{
		/// <summary>
		/// Attribute arguments follow one order throughout: value name, value kind, default, root,
		/// key path. The enum has no explicit numbers, so members take 0, 1, 2 and onward in
		/// declaration order. Inserting or reordering a member shifts the number of every later
		/// member, while appending at the end leaves existing numbers unchanged.
		/// </summary>
		[ConfigItem("AllowSystemAudio", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowSystemAudio,
		/// <summary>
		/// This entry and the ones down to AllowFTP share the HKLM root, the SnagitVersion path and
		/// a default of true. Only the value name differs between them.
		/// </summary>
		[ConfigItem("AllowOutputManager", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowOutputManager,
		/// <summary>
		/// AllowTUDI and ForceStopTUDI further down are two separate HKLM values with opposite
		/// defaults (true here, false there). Nothing in either entry links one to the other.
		/// </summary>
		[ConfigItem("AllowTUDI", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowTUDI,
		/// <summary>
		/// MobileAppServerEnabled has the same root, path and default as the Allow entries around
		/// it, even though its value name follows a different pattern.
		/// </summary>
		[ConfigItem("MobileAppServerEnabled", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		MobileAppServerEnabled,
		[ConfigItem("AllowIdentity", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowIdentity,
		[ConfigItem("AllowSurvey", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowSurvey,
		[ConfigItem("AllowOnlineHelp", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowOnlineHelp,
		[ConfigItem("AllowFTP", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowFTP,
		/// <summary>
		/// DataStoreNoMove appears twice with the same value name and default but different roots,
		/// so it needs two members: each member carries exactly one root. The two are read and
		/// written independently, and any rule that combines them has to live in calling code.
		/// </summary>
		[ConfigItem("DataStoreNoMove", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		DataStoreNoMoveHKLM,
		/// <summary>
		/// This is the HKCU twin of the entry above. The member suffix is the only thing that tells
		/// them apart in code, because the value name string is identical.
		/// </summary>
		[ConfigItem("DataStoreNoMove", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DataStoreNoMoveHKCU,
		/// <summary>
		/// Unlike the Allow entries, this HKLM entry and the two after it default to false.
		/// </summary>
		[ConfigItem("NoAutoUpdateSupport", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		NoAutoUpdateSupport,
		[ConfigItem("NoRegistrationDialogSupport", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		NoRegistrationDialogSupport,
		/// <summary>
		/// This HKLM value is distinct from OnboardingWelcomeShown near the end, which is a
		/// per-entry HKCU value under its own name.
		/// </summary>
		[ConfigItem("OnboardingWelcomeDisabled", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		OnboardingWelcomeDisabled,
		/// <summary>
		/// AssetStoreIntegrationEnabled and ExperimentsAvailable default to true under HKLM.
		/// ExperimentsEnabled further down is a different value name, kept under HKCU with a
		/// default of false.
		/// </summary>
		[ConfigItem("AssetStoreIntegrationEnabled", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AssetStoreIntegrationEnabled,
		[ConfigItem("ExperimentsAvailable", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		ExperimentsAvailable,
		/// <summary>
		/// Here the entries switch to the HKCU root. OnboardingInstallSnagit defaults to true,
		/// while the Onboarding entries that follow default to false.
		/// </summary>
		[ConfigItem("OnboardingInstallSnagit", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingInstallSnagit,
		[ConfigItem("OnboardingCapture", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingCapture,
		[ConfigItem("OnboardingMarkup", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingMarkup,
		[ConfigItem("OnboardingShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingShare,
		[ConfigItem("OnboardingRecord", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingRecord,
		[ConfigItem("OnboardingBuy", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingBuy,
		[ConfigItem("OnboardingSendImagesToCamtasiaOnline", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingSendImagesToCamtasiaOnline,
		[ConfigItem("OnboardingEditImagesFromCamtasiaEditor", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingEditImagesFromCamtasiaEditor,
		[ConfigItem("OnboardingStepCapture", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingStepCapture,
		[ConfigItem("OnboardingSmartRedact", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingSmartRedact,
		[ConfigItem("OnboardingRemoveBackgroundNoise", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingRemoveBackgroundNoise,
		[ConfigItem("OnboardingCoachmarkWFActive", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingCoachmarkWFActive,
		/// <summary>
		/// Among the HKCU entries whose names start with Onboarding, only this one and
		/// OnboardingInstallSnagit default to true.
		/// </summary>
		[ConfigItem("OnboardingEnabled", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingEnabled,
		[ConfigItem("OnboardingCompletedGettingStarted", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingCompletedGettingStarted,
		[ConfigItem("OnboardingCompletedWhatsNew", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingCompletedWhatsNew,
		[ConfigItem("OnboardingVideoFromImagesStart", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingVideoFromImagesStart,
		/// <summary>
		/// DisplayToolBarLabels and EnableEnhancedTooltips both default to true under HKCU.
		/// </summary>
		[ConfigItem("DisplayToolBarLabels", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DisplayToolBarLabels,
		[ConfigItem("EnableEnhancedTooltips", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableEnhancedTooltips,
		[ConfigItem("HideSaveToolThemeWarning", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		HideSaveToolThemeWarning,
		[ConfigItem("PanoramicOnboardingShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		PanoramicOnboardingShown,
		/// <summary>
		/// Entries named Show…Warning or Show…Message default to true throughout the enum, and
		/// entries named Hide… default to false.
		/// </summary>
		[ConfigItem("ShowTranslationReviewDiscardWarning", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ShowTranslationReviewDiscardWarning,
		[ConfigItem("DefaultOutputsInstalled", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DefaultOutputsInstalled,

		/// <summary>
		/// From here, several member names differ from their value names; this member is stored as
		/// EmbedImagesInEmail. Only the string goes into the registry. A member can therefore be
		/// renamed without touching saved settings, but editing the string points the member at a
		/// different value, and any value already stored under the old string is no longer read.
		/// </summary>
		[ConfigItem("EmbedImagesInEmail", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EmailOutputOptionEmbedImages,
		[ConfigItem("ShowVideo1GbWarning", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ShowVideo1GbWarning,
		/// <summary>
		/// EmailOutputOptionsUseHtml is stored as UseHTMLClipboard, and the next member is stored
		/// as PreventTransparentHTMLClipboard. Search the registry by these strings, not by the
		/// member names.
		/// </summary>
		[ConfigItem("UseHTMLClipboard", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EmailOutputOptionsUseHtml,
		[ConfigItem("PreventTransparentHTMLClipboard", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ClipboardOutputOptionPreventTransparency,

		/// <summary>
		/// ForceSoftwareRendering goes back to the HKLM root in the middle of HKCU entries. The
		/// root is set separately on each entry and is never inherited from neighbouring entries.
		/// </summary>
		[ConfigItem("ForceSoftwareRendering", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		ForceSoftwareRendering,
		[ConfigItem("HideSimplifyTurnOffWarning", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		HideSimplifyTurnOffWarning,
		[ConfigItem("HideSimplifyDetailChgWarning", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		HideSimplifyDetailChgWarning,
		/// <summary>
		/// The stored value name is SentProductKey, which is shorter than the member name.
		/// </summary>
		[ConfigItem("SentProductKey", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		SentProductKeyToRevulytics,
		[ConfigItem("TrackMultiInputTouchEnabledSent", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		TrackMultiInputTouchEnabledSent,
		/// <summary>
		/// This HKLM value defaults to false, alongside AllowTUDI's default of true.
		/// </summary>
		[ConfigItem("ForceStopTUDI", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		ForceStopTUDI,
		[ConfigItem("AllowDeviceAudio", RegistryValueKind.DWord, true, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		AllowDeviceAudio,
		/// <summary>
		/// StartAsFirstRunTrialUser is a per-entry HKCU value with a default of true, unlike most
		/// HKCU entries in this part of the enum.
		/// </summary>
		[ConfigItem("StartAsFirstRunTrialUser", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		StartAsFirstRunTrialUser,
		[ConfigItem("SentDrawingFallbackWARP", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		SentDrawingFallbackWARP,
		[ConfigItem("OneClickEnabled", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OneClickEnabled,
		/// <summary>
		/// The default here is written as the integer 0 rather than false. The same is true of
		/// ScreenDrawAnimationDisplayed, ScreenDrawActivated and ScreencastNotInstalledTracked, so
		/// the default argument arrives as an int for these four members and as a bool for all the
		/// others.
		/// </summary>
		[ConfigItem("DeployedLibraryFolderCreated", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DeployedLibraryFolderCreated,
		/// <summary>
		/// ServerEnvironmentDebug defaults to true under HKCU.
		/// </summary>
		[ConfigItem("ServerEnvironmentDebug", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ServerEnvironmentDebug,
		/// <summary>
		/// DisableWebcamOnByDefault is kept under HKLM. The next entry is under HKCU, and its
		/// member name, DisableWebcamDefaultStateRecorded, differs from its stored value name,
		/// DisableWebcamDefaultRecorded.
		/// </summary>
		[ConfigItem("DisableWebcamOnByDefault", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		DisableWebcamOnByDefault,
		[ConfigItem("DisableWebcamDefaultRecorded", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DisableWebcamDefaultStateRecorded,
		[ConfigItem("ScreenDrawAnimationDisplayed", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ScreenDrawAnimationDisplayed,
		[ConfigItem("ScreenDrawActivated", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ScreenDrawActivated,
		[ConfigItem("ScreencastNotInstalledTracked", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ScreencastNotInstalledTracked,
		/// <summary>
		/// LibraryStatusMessageExpandedState defaults to true under HKCU.
		/// </summary>
		[ConfigItem("LibraryStatusMessageExpandedState", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		LibraryStatusMessageExpandedState,
		[ConfigItem("ScreencastTermsOfServiceShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ScreencastTermsOfServiceShown,
		[ConfigItem("HideRegistrationKey", RegistryValueKind.DWord, false, RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion)]
		HideRegistrationKey,
		[ConfigItem("ShowPostPanoramicCaptureMessage", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ShowPostPanoramicCaptureMessage,
		[ConfigItem("ShowCloseAllPinnedItemsMessage", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ShowCloseAllPinnedItemsMessage,
		/// <summary>
		/// CloseAllPinnedItems is a separate value from ShowCloseAllPinnedItemsMessage above, with
		/// the opposite default (false against true).
		/// </summary>
		[ConfigItem("CloseAllPinnedItems", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		CloseAllPinnedItems,
		[ConfigItem("ShowScrollingCaptureWarning", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ShowScrollingCaptureWarning,
		/// <summary>
		/// AllowDateBasedCheck is the only entry that uses the SnagitUpdater key path; every other
		/// member uses SnagitVersion. It is also the only Allow entry kept under HKCU rather than
		/// HKLM.
		/// </summary>
		[ConfigItem("AllowDateBasedCheck", RegistryValueKind.DWord, true, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitUpdater)]
		AllowDateBasedCheck,
		[ConfigItem("LearningCenterOpened", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		LearningCenterOpened,
		/// <summary>
		/// This HKCU value is separate from the HKLM entry OnboardingWelcomeDisabled.
		/// </summary>
		[ConfigItem("OnboardingWelcomeShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OnboardingWelcomeShown,
		[ConfigItem("HasEditorEverShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		HasEditorEverShown,
		[ConfigItem("DiscoverMoreCoachmarkNeeded", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DiscoverMoreCoachmarkNeeded,
		/// <summary>
		/// Every entry whose name ends in Sent or Tracked, including this one, is kept under HKCU
		/// and defaults to false or 0.
		/// </summary>
		[ConfigItem("TrackOnboardingWelcomeDisabledSent", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		TrackOnboardingWelcomeDisabledSent,
		[ConfigItem("ImageCaptureDisabledTracked", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ImageCaptureDisabledTracked,
		[ConfigItem("VideoCaptureDisabledTracked", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		VideoCaptureDisabledTracked,
		/// <summary>
		/// ConversionInProgress defaults to false under HKCU.
		/// </summary>
		[ConfigItem("ConversionInProgress", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ConversionInProgress,
		[ConfigItem("CustomizedShareLinkTracked", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		CustomizedShareLinkTracked,
		[ConfigItem("CustomizedShareLinkDialogShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		CustomizedShareLinkDialogShown,
		[ConfigItem("DisableNowStepCapturingMessage", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		DisableNowStepCapturingMessage,
		[ConfigItem("TrackingDisclosureShown", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		TrackingDisclosureShown,
		[ConfigItem("BackgroundNoiseRemovalAcknowledged", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		BackgroundNoiseRemovalAcknowledged,
		[ConfigItem("RemoteMaskingWarningDisplayed", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		RemoteMaskingWarningDisplayed,
		/// <summary>
		/// ExperimentsEnabled defaults to false under HKCU, while ExperimentsAvailable defaults to
		/// true under HKLM. The two are separate values.
		/// </summary>
		[ConfigItem("ExperimentsEnabled", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		ExperimentsEnabled,
		[ConfigItem("OcrPlainTextToggleState", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		OcrPlainTextToggleState,
		/// <summary>
		/// CaptureCrashOccurred and EditorCrashOccurred both default to false under HKCU.
		/// </summary>
		[ConfigItem("CaptureCrashOccurred", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		CaptureCrashOccurred,
		[ConfigItem("EditorCrashOccurred", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EditorCrashOccurred,

		/// <summary>
		/// The share toggles from here to the end all use HKCU, the SnagitVersion path and a
		/// default of false. Each one's member name matches its value name exactly.
		/// </summary>
		[ConfigItem("EnableWordShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableWordShare,
		[ConfigItem("EnableExcelShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableExcelShare,
		[ConfigItem("EnablePowerpointShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnablePowerpointShare,
		[ConfigItem("EnableCamtasiaShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableCamtasiaShare,
		[ConfigItem("EnableCamtasiaOnlineShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableCamtasiaOnlineShare,
		[ConfigItem("EnableScreencastShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableScreencastShare,
		[ConfigItem("EnableYoutubeShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableYoutubeShare,
		[ConfigItem("EnableGoogleDriveShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableGoogleDriveShare,
		[ConfigItem("EnableDropboxShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableDropboxShare,
		[ConfigItem("EnableSlackShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableSlackShare,
		[ConfigItem("EnableBoxShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableBoxShare,
		[ConfigItem("EnableOneDriveShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableOneDriveShare,
		[ConfigItem("EnableOneNoteShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableOneNoteShare,
		[ConfigItem("EnableEvernoteShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableEvernoteShare,
		[ConfigItem("EnableTwitterShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableTwitterShare,
		[ConfigItem("EnableSharePointShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableSharePointShare,
		/// <summary>
		/// This is the last member and has no trailing comma, so appending a member means adding a
		/// comma here first.
		/// </summary>
		[ConfigItem("EnableMicrosoftTeamsShare", RegistryValueKind.DWord, false, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion)]
		EnableMicrosoftTeamsShare
	}

	#endregion
}
