/*
 * Font helpers: installed and symbol-font checks, recent and available family lists, and
 * FontFamily creation, which may return null.
 */
using SnagitCommonDotNet.Controls;
using System.Collections.Generic;
using System.Windows.Media;

namespace SnagitCommonDotNet.Utilities
{
    public interface IFontUtils
    {
        bool IsFontInstalled(string fontName);
        void UpdateFontFamilies();
        /// <summary>
        /// Both family lists are nullable, so read them only after a null check.
        /// </summary>
        ObservableMruList<string>? RecentFontFamilies { get; }
        IReadOnlyCollection<string>? AvailableFontFamilies { get; }
        FontFamily? CreateFontFamily(string fontFamily);
        bool IsSymbolFont(FontFamily? fontFamily);
    }
}
