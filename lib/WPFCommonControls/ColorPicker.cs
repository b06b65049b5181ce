using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Media;

namespace WPFCommonControls
{
    /// <summary>
    /// The color picker's shared swatches: the user's own colors (MyColorsSwatches) and the theme
    /// color sets, each kept under an id and led by the fixed colors.
    /// </summary>
    public class ColorPicker : Control
    {
        /// <summary>The ids of the swatch sets the programs keep.</summary>
        public enum FixedColors
        {
            screenDrawColorPickerColors
        }

        private static readonly Color[] FixedThemeColors = { Colors.Black, Colors.White };

        private static readonly Color[] ClassicColors =
        {
            Colors.Red, Colors.Orange, Colors.Yellow, Colors.Green, Colors.Blue, Colors.Purple, Colors.Gray
        };

        private static readonly Dictionary<string, List<Color>> ThemeColors = new Dictionary<string, List<Color>>();
        private static bool _settingMyColors;
        private static Enum _defaultMode;

        static ColorPicker()
        {
            MyColorsSwatches.CollectionChanged += (sender, e) =>
            {
                if (!_settingMyColors)
                    MyColorsSwatchesChanged?.Invoke(sender, EventArgs.Empty);
            };
        }

        /// <summary>Raised when the user's colors are edited, not when SetMyColors loads them.</summary>
        public static event EventHandler MyColorsSwatchesChanged;

        public static int NumberFixedThemeColors => FixedThemeColors.Length;

        public static ObservableCollection<Color> MyColorsSwatches { get; } = new ObservableCollection<Color>();

        /// <summary>The swatch set a new picker opens on.</summary>
        public static void SetDefaultMode(Enum mode)
        {
            _defaultMode = mode;
        }

        public static void SetMyColors(IEnumerable<Color> colors)
        {
            _settingMyColors = true;
            try
            {
                MyColorsSwatches.Clear();
                foreach (Color color in colors)
                    MyColorsSwatches.Add(color);
            }
            finally
            {
                _settingMyColors = false;
            }
        }

        public static void SetThemeColorsToClassicColors(string id)
        {
            ThemeColors[id] = ClassicColors.ToList();
        }

        /// <summary>The theme colors kept under id, led by the fixed colors when includeFixedColors; null for an unknown id.</summary>
        public static IEnumerable<Color> GetThemeColors(string id, bool includeFixedColors)
        {
            if (!ThemeColors.TryGetValue(id, out List<Color> colors))
                return null;
            return includeFixedColors ? FixedThemeColors.Concat(colors).ToList() : colors.ToList();
        }
    }
}
