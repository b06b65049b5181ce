/*
 * Gets locale names from kernel32. An LCID is converted to a name, and the user's default UI
 * language is converted the same way and then passed to GetLocaleInfoEx for its LOCALE_SNAME
 * value.
 */
using System.Text;

namespace SnagitCommonDotNet.Utilities
{
	public class LocaleInfoFromKernel32
	{
		public static string LocaleNameFromLocalId(ushort localeId)
		{
			StringBuilder stringBuilder = new StringBuilder(500);
			NativeMethods.LCIDToLocaleName(localeId, stringBuilder, stringBuilder.Capacity, 0);
			return stringBuilder.ToString();
		}

		public static string LocaleNameUserDefault()
		{
			string lpLocaleName = LocaleNameFromLocalId(NativeMethods.GetUserDefaultUILanguage());
			StringBuilder stringBuilder = new StringBuilder(500);
			NativeMethods.GetLocaleInfoEx(lpLocaleName, NativeMethods.LCTYPE.LOCALE_SNAME, stringBuilder, stringBuilder.Capacity);
			return stringBuilder.ToString();
		}
	}
}
