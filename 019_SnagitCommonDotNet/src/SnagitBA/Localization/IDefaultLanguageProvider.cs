using System.Globalization;
using SnagitCommonDotNet.Localization;

namespace SnagitBA.Localization
{
    /// <summary>
    /// Picks the supported culture to start with; see <see cref="DefaultLanguageProvider"/>.
    /// </summary>
    public interface IDefaultLanguageProvider
    {
        CultureInfo GetDefaultSupportedLocalCulture(string selectedThreeLetterLanguage, ICultureRetriever cultureRetriever);
    }
}
