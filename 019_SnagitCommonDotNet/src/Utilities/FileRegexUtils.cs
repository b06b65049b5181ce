/*
 * Provides a regex that matches one character allowed in a file name.
 */
using System.IO;
using System.Text.RegularExpressions;

namespace SnagitCommonDotNet.Utilities
{
	public class FileRegexUtils
	{
		public static string FileNameFilter { get; } = "[^" + Regex.Escape(new string(Path.GetInvalidFileNameChars())) + "]";
	}
}
