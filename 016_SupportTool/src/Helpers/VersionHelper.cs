using System;
using System.Reflection;

namespace SupportTool.Helpers
{
    public class VersionHelper
    {
        public static string FirstThreeNumbersOfProgramVersion()
        {
            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            return string.Format("{0}.{1}.{2}", version.Major, version.Minor, version.Build);
        }
    }
}
