using System.Windows;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.Utilities
{
	/// <summary>
	/// The app utilities RegisterCommon provides: the WPF Application is this library's
	/// <see cref="App"/>, or the one the process already has. A capture or editor process registers
	/// its own subclass after Initialize to report its ApplicationType.
	/// </summary>
	internal sealed class CommonAppUtils : DotNetAppUtils
	{
		public CommonAppUtils(IRegistryConfig registry) : base(registry)
		{
		}

		protected override Application CreateApplication()
		{
			return Application.Current ?? new App();
		}
	}
}
