/*
 * Reports two cultures: the UI culture the operating system was installed with, and the calling
 * thread's current UI culture.
 */
using System.Globalization;
using System.Threading;


namespace SnagitCommonDotNet.Localization
{
    public class CultureRetriever : ICultureRetriever
    {
        public CultureInfo GetLocalMachineCultureInfo()
        {
            return CultureInfo.InstalledUICulture;
        }

        public CultureInfo GetCurrentAppUICulture()
        {
            return Thread.CurrentThread.CurrentUICulture;
        }
    }
}
