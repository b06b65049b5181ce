/*
 * Addresses each registry call by hive, view, subkey path and, for values, a name. SetValue takes
 * an explicit RegistryValueKind, and GetValue takes an object default.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	/// <summary>
	/// Interface providing an abstraction layer over Microsoft Registry API.
	/// </summary>
	public interface IRegistryKeyWrapper
	{
		object GetValue(RegistryHive hive, RegistryView view, string path, string name, object defaultValue);
		void SetValue(RegistryHive hive, RegistryView view, string path, string name, object value, RegistryValueKind kind);
		bool KeyExists(RegistryHive hive, RegistryView view, string path);
		string[] GetSubKeyNames(RegistryHive hive, RegistryView view, string path);
		void CreateKey(RegistryHive hive, RegistryView view, string path);
	}
}
