namespace SnagitCommonDotNet.Settings
{
	/// <summary>
	/// Interface for interop
	/// </summary>
	public interface IAppSettingsProviderInterop
	{
		/// <summary>
		/// Save writes what Settings holds, so changes to Settings are kept only after Save is
		/// called.
		/// </summary>
		AppSettings Settings { get; }
		void Load();
		void Save();
	}
}
