/*
 * Declares timing marks keyed by code path and operation, with duration lookup, clearing and
 * publishing.
 */
using ObsaDex.Logging;

namespace SnagitCommonDotNet.Utilities
{
	public interface ITimestampCollector
	{
		void Mark(string codePath, string operation);
		void EndMark(string codePath, string operation);
		void Clear();
		void Publish();
		long Duration(string codePath, string operation);
	}
}
