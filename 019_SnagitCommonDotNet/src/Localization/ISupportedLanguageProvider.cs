using System.Collections.Generic;
using System.Globalization;


namespace SnagitCommonDotNet.Localization
{
	/// <summary>
	/// Interface for a class that provides supported languages
	/// </summary>
	public interface ISupportedLanguageProvider
	{
		/// <summary>
		/// Gets an enumerable of supported languages both in the Machine OS and within Snagit's APP UI
		/// </summary>
		/// <returns></returns>
		IEnumerable<CultureInfo> GetSupportedLanguages();

		/// <summary>
		/// Get the three letter mapping for a two letter country code.  
		/// ie. en to ENU, de to DEU
		/// </summary>
		/// <param name="twoLetterCode">Two letter language code</param>
		/// <returns></returns>
		string GetTwoToThreeLetterCodeMapping(string twoLetterCode);
	}
}
