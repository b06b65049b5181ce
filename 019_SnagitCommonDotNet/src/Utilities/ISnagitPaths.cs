/*
 * Declares read-only string locations for user settings, roaming data, the identity cache, output
 * installs, templates and custom fonts. A separate collection lists older settings directories.
 */
using System.Collections.Generic;

namespace SnagitCommonDotNet.Utilities
{
	public interface ISnagitPaths
	{
		string UserSettingsDirectory { get; }
		string AppDataRoamingSnagitDirectory { get; }
		string IdentityCacheDirectory { get; }

		string OutputInstallRootDirectory { get; }
		string OutputInstallDirectory { get; }
		string DefaultOutputsDirectory { get; }
		string DefaultTemplatesDirectory { get; }
		string UserTemplatesDirectory { get; }
		string CustomFontsDirectory { get; }

		IReadOnlyCollection<string> OldSettingsDirectories { get; }
	}
}
