/*
 * Maps each key-path choice to a path string through a Description attribute; SnagitRoot and
 * SnagitVersion carry identical strings.
 */
using System.ComponentModel;

namespace SnagitCommonDotNet.Registry
{
	public enum RegistryKeyPath
	{
		[Description(@"Software\ObsaDex\")]
		ObsaDexRoot,
		[Description(@"Software\ObsaDex\SnagIt\")]
		SnagitRoot,
		[Description(@"Software\ObsaDex\SnagIt\")]
		SnagitVersion,
		[Description(@"Software\ObsaDex\SnagIt\Updater")]
		SnagitUpdater
	}
}
