namespace SnagitCommonDotNet.Settings
{
	/// <summary>
	/// Public provider interface
	/// </summary>
	public interface IAppSettingsProvider : IAppSettingsProviderInterop
	{
		/// <summary>
		/// Only the public interface exposes a reset; interop callers have just Load and Save.
		/// </summary>
		void ResetToDefault();
	}
}
