/*
 * Names the two registry hives a setting can use: local machine or current user.
 */
namespace SnagitCommonDotNet.Registry
{
	public enum RegistryKeyRoot
	{
		HKLM,
		HKCU
	}
}
