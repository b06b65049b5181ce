/*
 * Lists the integer settings. Each member carries a ConfigItem attribute with a value name, the
 * registry value kind, a default, a hive, a key path and a boolean flag. Every entry here is a
 * DWord in the current-user hive, and all but one sit under the version key path. Callers use the
 * enum member as the handle, and the attribute holds the lookup details and the default.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	public enum IntItem
	{
		/// <summary>
		/// The stored value name is LastOpenDocType, not the member name, so search by that string
		/// when tracing where the value is written.
		/// </summary>
		[ConfigItem("LastOpenDocType", RegistryValueKind.DWord, 1, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		LastOpenDocumentType,

		[ConfigItem("QuickEffectsGalleryHeight", RegistryValueKind.DWord, 132, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		QuickEffectsGalleryHeight,

		[ConfigItem("CaptureWindowPosX", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		CaptureWindowPosX,
		[ConfigItem("CaptureWindowPosY", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		CaptureWindowPosY,
		/// <summary>
		/// CaptureCount is the only entry in this list whose final flag is true; every other entry
		/// passes false.
		/// </summary>
		[ConfigItem("CaptureCount", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, true)]
		CaptureCount,

		[ConfigItem("QuickStylesHeight", RegistryValueKind.DWord, 253, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		QuickStylesHeight,

		/// <summary>
		/// A default of -1 is the only negative default in this list.
		/// </summary>
		[ConfigItem("BlurPropertiesHeight", RegistryValueKind.DWord, -1, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		BlurPropertiesHeight,
		[ConfigItem("OcrResultHeight", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		OcrResultHeight,
		[ConfigItem("OcrResultWidth", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		OcrResultWidth,

		[ConfigItem(
			"InAppNotificationBannerPreference",
			RegistryValueKind.DWord,
			2,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		InAppNotificationBannerPreference,

		[ConfigItem(
			"TUDIOptedIn",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		TUDIOptedIn,

		[ConfigItem(
			"DropZoneHintShown",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		DropZoneHintShown,

		[ConfigItem(
			"TscServer",
			RegistryValueKind.DWord,
			2,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		TscServer,

		[ConfigItem(
			"TrayThumbnailSize",
			RegistryValueKind.DWord,
			1,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		TrayThumbnailSize,

		/// <summary>
		/// The default is an enum member, not a number. ServerEnvironment declares Dev, Stage and
		/// Live with no explicit values, so Live converts to 2.
		/// </summary>
		[ConfigItem(
			"ServerEnvironment",
			RegistryValueKind.DWord,
			ObsaDexServerEnvironment.ServerEnvironment.Live,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		ServerEnvironment,

		[ConfigItem("UITheme", RegistryValueKind.DWord, 1, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		UITheme,

		[ConfigItem(
			"LibraryConversionState",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		LibraryConversionState,

		[ConfigItem(
			"EnhancedTooltipsDisplayState",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		EnhancedTooltipsDisplayState,

		[ConfigItem(
			"RetryMaintenanceInfoDisplayDelay",
			RegistryValueKind.DWord,
			3600, // Seconds in an hour.
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		RetryMaintenanceInfoDisplayDelay,

		[ConfigItem("ScreenDrawLastSelectedTool", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		ScreenDrawLastSelectedTool,

		[ConfigItem("ScreenDrawLastSelectedColor", RegistryValueKind.DWord, 3, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		ScreenDrawLastSelectedColor,

		[ConfigItem("RecordingCompletedCount", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		RecordingCompletedCount,

		// For recordings, keeps track of if the user has seen the "Stitching" message.
		[ConfigItem("StitchingMessageCount", RegistryValueKind.DWord, 0, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		StitchingMessageCount,

		/// <summary>
		/// This entry sits under the updater key path, the only integer setting that is not under
		/// the version path.
		/// </summary>
		[ConfigItem(
			"UpdaterCheckDelay",
			RegistryValueKind.DWord,
			120000,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitUpdater,
			false
		)]
		UpdaterCheckDelay,

		/// <summary>
		/// Member Preferences maps to the value named Preferences2, so the registry name and the
		/// member name differ.
		/// </summary>
		[ConfigItem(
			"Preferences2",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false)]
		Preferences,

		[ConfigItem("LastPipPlacement",
			RegistryValueKind.DWord,
			4,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false)]
		LastPipPlacement,

		[ConfigItem("TimesLeaseExpirationHasShown",
			RegistryValueKind.DWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false)]
		TimesLeaseExpirationHasShown,
	}
}
