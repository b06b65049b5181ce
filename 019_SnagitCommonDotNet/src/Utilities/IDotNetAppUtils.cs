/*
 * Reports the ApplicationType and handles application setup, UI culture, numbered themes, the
 * color picker and a WebView2 runtime check.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IDotNetAppUtils
    {
        ApplicationType ApplicationType();
        void EnsureApplication();
        void SetUICulture(string languageCode);
        void LoadThemes(int themeNum);
        void InitializeColorPicker(ColorPickerMode defaultMode);
        void ReloadColorPickerMyColors();
        bool IsWebView2RuntimeInstalled();
    }
}
