/*
 * Describes a tool theme: an id, a name, a version and a colour list, plus checked and default
 * flags, and IsValid to test the data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace SnagitCommonDotNet.ToolThemes
{
	public interface IMinimalToolThemeData
	{
		#region Properties

		Guid Id { get; set; }
		bool IsChecked { get; set; }
		bool IsDefault { get; set; }
		string Name { get; set; }
		List<Color> ThemeColors { get; set; }
		Version Version { get; set; }

		#endregion
		#region Other Methods

		bool IsValid();
		#endregion
	}
}
