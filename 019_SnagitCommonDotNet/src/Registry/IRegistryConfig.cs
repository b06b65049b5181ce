/*
 * Gives typed access to the settings. GetValue and SetValue are overloaded on four item enums, so
 * the item's enum type decides whether a bool, int, long or string is used.
 */
using Microsoft.Win32;

namespace SnagitCommonDotNet.Registry
{
	/// <summary>
	/// Interface for accessing Snagit registry configuration settings.
	/// </summary>
	public interface IRegistryConfig
	{
		bool GetValue(BoolItem item);
		int GetValue(IntItem item);
		long GetValue(LongItem item);
		string GetValue(StringItem item);

		void SetValue(BoolItem item, bool value);
		void SetValue(IntItem item, int value);
		void SetValue(LongItem item, long value);
		void SetValue(StringItem item, string value);

		/// <summary>
		/// Only KeyExists takes a root; the other key-level calls take a path alone.
		/// </summary>
		bool KeyExists(RegistryKeyPath keyPath, RegistryKeyRoot keyRoot);
		bool Export(RegistryKeyPath keyPath, string filePath);
		void Delete(RegistryKeyPath keyPath);
		string GetRegistryPath(RegistryKeyPath keyPath);
	}
}
