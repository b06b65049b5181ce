/*
 * Exposes one call, Refresh, to interop callers of the share history.
 */
namespace SnagitCommonDotNet.ShareHistory
{
	public interface IShareHistoryInterop
	{
		void Refresh();
	}
}
