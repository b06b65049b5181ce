using System.Globalization;


namespace SnagitCommonDotNet.Localization
{
	/// <summary>
	/// Interface for class which retrieves culture Infomration (language) for this current installation of Snagit.
	/// </summary>
	public interface ICultureRetriever
	{
		/// <summary>
		/// Gets culture info (language) of the Machine this instance of Snagit is installed on.
		/// </summary>
		CultureInfo GetLocalMachineCultureInfo();

		/// <summary>
		/// Gets the culture info(language) for this instance of Snagit.
		/// </summary>
		CultureInfo GetCurrentAppUICulture();
	}
}
