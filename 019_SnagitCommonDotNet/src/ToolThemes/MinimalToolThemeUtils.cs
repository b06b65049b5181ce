/*
 * Supplies the Screen Draw color picker with up to four colors. GetSelectedThemeColors reads each
 * file with the theme extension from the top level of the themes folder, keeps those that
 * deserialize and pass IsValid, and picks the first checked theme. It then takes that theme's
 * first four colors. If no theme is checked, or the checked one has no colors, it falls back to
 * the classic colors of the screen draw picker, which the constructor sets up.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Media;
using SnagitCommonDotNet.Utilities.Wrappers;
using WPFCommonControls;

namespace SnagitCommonDotNet.ToolThemes
{
    /// <summary>
    ///     Tailored to work with the new Screen Draw tools window themes.
    /// </summary>
    public class MinimalToolThemeUtils : IMinimalToolThemeUtils
    {
        private readonly ToolThemeConstants _themeConstants;
        private readonly IDirectory _directory;
        private readonly ISerializer<MinimalToolThemeData> _themeSerializer;

        private const string _screenDrawColorPickerId = nameof(ColorPicker.FixedColors.screenDrawColorPickerColors);

        public MinimalToolThemeUtils(ToolThemeConstants themeConstants, IDirectory directory,
            ISerializer<MinimalToolThemeData> themeSerializer)
        {
            _themeConstants = themeConstants;
            _directory = directory;
            _themeSerializer = themeSerializer;
            // Resets this picker's theme colors to the classic set at construction; the fallback
            // in GetSelectedThemeColors reads them back.
            ColorPicker.SetThemeColorsToClassicColors(_screenDrawColorPickerId);
        }

        /// <summary>
        ///     Gets the selected tool theme's colors to that the color picker can use. 
        /// </summary>
        public ObservableCollection<Color> GetSelectedThemeColors()
        {
            // Chains load, select and color lookup, then wraps the result in a new collection so
            // the caller can bind to it.
            return new ObservableCollection<Color>(GetSelectedThemeColors(GetSelectedTheme(GetSavedToolThemes())));
        }
        
        private List<IMinimalToolThemeData> GetSavedToolThemes()
        {
            var toolThemes = new List<IMinimalToolThemeData>();
            var files =
                _directory.GetFiles(_themeConstants.ThemesDir, $"*{_themeConstants.FileExtension}", SearchOption.TopDirectoryOnly);

            foreach (var file in files)
            {
                var theme = _themeSerializer.Deserialize(file);
                // Files that fail to deserialize, or that have no name or no colors while not
                // default, are skipped rather than stopping the load.
                if (theme != null && theme.IsValid())
                {
                    toolThemes.Add(theme);
                }
            }
            return toolThemes;
        }

        private static IMinimalToolThemeData? GetSelectedTheme(List<IMinimalToolThemeData> toolThemes)
        {
            IMinimalToolThemeData? selectedTheme = null;
            foreach (var theme in toolThemes)
            {
                // Only the first checked theme in file enumeration order is kept, because
                // selectedTheme is set only while still null. With none checked the result is
                // null.
                if (selectedTheme == null && theme.IsChecked)
                {
                    selectedTheme = theme;
                }
            }

            return selectedTheme;
        }

        private static IEnumerable<Color>? GetSelectedThemeColors(IMinimalToolThemeData? selectedTheme)
        {
            // A checked theme with a null or empty color list is treated like no selection.
            if (selectedTheme?.ThemeColors != null && selectedTheme.ThemeColors.Count > 0)
            {
                // At most four colors: a theme with eight gives its first four, and one with two
                // gives both.
                return selectedTheme.ThemeColors.Take(4);
            }

            // Use classic swatch + classic default if no selected theme
            return ColorPicker.GetThemeColors(_screenDrawColorPickerId, true)?.Skip(ColorPicker.NumberFixedThemeColors)
                .Take(4);
        }
    }
}
