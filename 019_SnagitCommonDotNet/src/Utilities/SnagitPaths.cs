using System;
using System.Collections.Generic;
using System.IO;

namespace SnagitCommonDotNet.Utilities
{
	/// <summary>
	/// The product's folders. Settings are kept per major version under the local application
	/// data folder, so an earlier version's folder is where settings migrate from.
	/// </summary>
	public class SnagitPaths : ISnagitPaths
	{
		private static readonly string LocalRoot = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), SnagitVersionConstants.CompanyName, SnagitVersionConstants.ProductName);

		private static readonly string ProgramDataRoot = Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), SnagitVersionConstants.CompanyName, SnagitVersionConstants.ProductName);

		public string UserSettingsDirectory => Path.Combine(LocalRoot, SnagitVersionConstants.CurrMajor);

		public string AppDataRoamingSnagitDirectory => Path.Combine(
			Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), SnagitVersionConstants.CompanyName, SnagitVersionConstants.ProductName);

		public string IdentityCacheDirectory => Path.Combine(UserSettingsDirectory, "IdentityCache");

		public string OutputInstallRootDirectory => Path.Combine(ProgramDataRoot, "Outputs");

		public string OutputInstallDirectory => Path.Combine(OutputInstallRootDirectory, SnagitVersionConstants.CurrMajor);

		public string DefaultOutputsDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Outputs");

		public string DefaultTemplatesDirectory => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Templates");

		public string UserTemplatesDirectory => Path.Combine(UserSettingsDirectory, "Templates");

		public string CustomFontsDirectory => Path.Combine(UserSettingsDirectory, "Fonts");

		public IReadOnlyCollection<string> OldSettingsDirectories => new[]
		{
			Path.Combine(LocalRoot, SnagitVersionConstants.PrevMajor)
		};
	}
}
