/*
 * Declares access to a capture count and a registration-window-shown flag.
 */
namespace SnagitCommonDotNet.Utilities
{
	public interface ISharedAppConfigController
	{
		int CaptureCount();
		void SetRegistrationWindowShown(bool shownFlag);
	}
}
