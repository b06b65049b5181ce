using System;

#pragma warning  disable CS1591
namespace NeverTranslateNS
{
    public static class NeverTranslateClass
    {
        public static string NeverTranslate(this string s)
        {
            return s;
        }

        public static FormattableString NeverTranslateFmt(FormattableString s)
        {
            return s;
        }
    }
}
#pragma warning restore CS1591
