/*
 * Returns two CultureInfo values: the machine's culture and the application's UI culture.
 */
using System.Globalization;

namespace SnagitCommonDotNet.Localization
{
    public interface ICultureRetriever
    {
        CultureInfo GetLocalMachineCultureInfo();
        CultureInfo GetCurrentAppUICulture();
    }
}
