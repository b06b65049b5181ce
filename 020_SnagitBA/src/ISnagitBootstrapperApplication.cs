using System.Globalization;

namespace SnagitBA
{
    /// <summary>
    /// What the view models and helpers use of the bootstrapper application: the engine's variables
    /// and the setup language.
    /// </summary>
    public interface ISnagitBootstrapperApplication
    {
        string GetString(string stringName);
        void SetString(string stringName, string value);
        void SetLanguage(CultureInfo cultureInfo);
    }
}
