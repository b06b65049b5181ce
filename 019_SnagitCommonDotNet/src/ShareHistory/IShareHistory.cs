using System;

namespace SnagitCommonDotNet.ShareHistory
{
	public interface IShareHistory
	{

	/// <summary>
	/// Shows the window listing past share events.
	/// </summary>
	void OpenShareHistoryWindow();

	/// <summary>
	///  Add a new entry when a file has been shared
	/// </summary>
	/// <param name="documentName">Name of file being shared ("my_file.txt)</param>
	/// <param name="destinationName">Name of destination ("email")</param>
	/// <param name="destinationLink">Destination information used to initiate automatic share (such as an e-mail address)</param>
	void AddShareEvent(string documentName, string destinationName, string destinationLink, IntPtr documentHBitmap);
	}
}
