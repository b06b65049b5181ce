/*
 * Lists the string settings. Each member is bound by a ConfigItem attribute to a value name, the
 * String kind, a default, a hive and a key path. Unlike the integer list, entries here span both
 * hives. Machine-wide paths, proxy and licence data sit under local machine, and per-user state
 * sits under current user. Two members may share a value name when they differ in hive.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	public enum StringItem
	{
		[ConfigItem("AccessoryInstallPath", RegistryValueKind.String, "", RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion, false)]
		AccessoryInstallPath,

		/// <summary>
		/// Member UserSettingsPath maps to the value named AppDataPath, so search by that string to
		/// find it in the registry.
		/// </summary>
		[ConfigItem("AppDataPath", RegistryValueKind.String, "", RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion, false)]
		UserSettingsPath,

		[ConfigItem(
			"RevulyticsConfigPath",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		RevulyticsConfigPath,

		[ConfigItem(
			"RevulyticsProductID",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		RevulyticsProductID,

		[ConfigItem(
			"RevulyticsURL",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		RevulyticsURL,

		[ConfigItem(
			"RevulyticsAesKey",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		RevulyticsAesKey,
		
		/// <summary>
		/// This entry defaults to null, as does the next one, while every other entry here defaults
		/// to an empty string or a fixed string.
		/// </summary>
		[ConfigItem("NavigationPaneExpandState", RegistryValueKind.String, null, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		NavigationPaneExpandState,

		[ConfigItem("NavigationPaneSelectedCategory", RegistryValueKind.String, null, RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		NavigationPaneSelectedCategory,

		/// <summary>
		/// This entry shares the value name LibraryStoreDirectory with the next member. The two
		/// differ only in hive, current user here and local machine below, so each can be read on
		/// its own.
		/// </summary>
		[ConfigItem(
			"LibraryStoreDirectory",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		LibraryStoreDirectoryCurrentUser,

		[ConfigItem(
			"LibraryStoreDirectory",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKLM,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		LibraryStoreDirectoryLocalMachine,

		[ConfigItem("LastLibraryFolderIndexed", RegistryValueKind.String, "", RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		LastLibraryFolderIndexed,

		/// <summary>
		/// This entry is kept under the updater key path, like the two scheduling entries below.
		/// UpdateProxyList, between them, stays under the version path and the machine hive.
		/// </summary>
		[ConfigItem("LocalUpdateResponseFileLocation", RegistryValueKind.String, "", RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitUpdater, false)]
		LocalUpdateResponseFileLocation,

		[ConfigItem(
			"UpdateProxyList",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKLM,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		UpdateProxyList,

		[ConfigItem(
			"NextScheduledUpdateDate",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitUpdater,
			false
		)]
		NextScheduledUpdateDate,

		[ConfigItem(
			"UpdateStartTime",
			RegistryValueKind.String,
			"",
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitUpdater,
			false
		)]
		UpdateStartTime,

		/// <summary>
		/// This is the only entry with a non-empty default string.
		/// </summary>
		[ConfigItem(
			"ShareLinkPluginId",
			RegistryValueKind.String,
			"{672CDBDB-0270-4eb9-83EC-216377522D21}",
			RegistryKeyRoot.HKLM,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		ShareLinkPluginId,

		[ConfigItem("PreviousSnagitVersion", RegistryValueKind.String, "", RegistryKeyRoot.HKCU, RegistryKeyPath.SnagitVersion, false)]
		PreviousSnagitVersion,

		/// <summary>
		/// The OCR engine's licence, written by the installer: the customer project, the licence
		/// file and its password. Empty until one is installed, and the engine refuses to start.
		/// </summary>
		[ConfigItem("OcrEngineProjectId", RegistryValueKind.String, "", RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion, false)]
		OcrEngineProjectId,

		[ConfigItem("OcrEngineLicensePath", RegistryValueKind.String, "", RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion, false)]
		OcrEngineLicensePath,

		[ConfigItem("OcrEngineLicensePassword", RegistryValueKind.String, "", RegistryKeyRoot.HKLM, RegistryKeyPath.SnagitVersion, false)]
		OcrEngineLicensePassword,
	}
}
