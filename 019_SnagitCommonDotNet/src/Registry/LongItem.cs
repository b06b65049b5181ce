/*
 * Holds the single 64-bit setting, a QWord in the current-user hive defaulting to 0.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	public enum LongItem
	{

		[ConfigItem(
			"LeaseExpirationReminder",
			RegistryValueKind.QWord,
			0,
			RegistryKeyRoot.HKCU,
			RegistryKeyPath.SnagitVersion,
			false
		)]
		LeaseExpirationReminder
	}
}
