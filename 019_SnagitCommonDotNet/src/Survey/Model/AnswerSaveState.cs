using SnagitCommonDotNet.Utilities;
using Newtonsoft.Json;

namespace SnagitCommonDotNet.Survey.Model
{
	/// <summary>
	/// Describes the part of the save chain that a survey object has progressed through.
	/// </summary>
	[JsonConverter(typeof(TolerantStringEnumConverter), AnswerSaveState.Undefined)]
	public enum AnswerSaveState
	{
		/// <summary>
		/// Undefined is also the fallback the JSON converter is given, for stored text it cannot
		/// map.
		/// </summary>
		Undefined = 0,
		SavedLocally = 1,
		SavedToUserAnalytics = 2,
		/// <summary>
		/// Complete is 10, leaving room for further save stages between 2 and 10.
		/// </summary>
		Complete = 10
	}
}
