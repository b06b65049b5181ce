using System;
using System.Collections.Generic;
using System.Windows.Media;
using Newtonsoft.Json;

namespace SnagitCommonDotNet.ToolThemes
{
    /// <summary>
    ///     This data class is only used with the custom theme Stamper and Screen Draw tools.
    ///     It is not used with the rest of the image editor tools like the highlighter and pen.
    /// </summary>
    public class MinimalToolThemeData : IMinimalToolThemeData
    {
        [JsonProperty]
        public Version Version { get; set; } = new Version(1, 1);
        
        public MinimalToolThemeData() { Id = Guid.NewGuid(); }
        public MinimalToolThemeData(Guid id) { Id = id; }

        [JsonProperty]
        public string? Name { get; set; }
        [JsonProperty]
        public Guid Id { get; set; }

        /// <summary>
        ///     Up to 8 colors that will be used with this theme.
        ///     This count is managed in EDT.ColorPickerDialogViewModel.
        /// </summary>
        [JsonProperty]
        public List<Color>? ThemeColors { get; set; }

        /// <summary>
        ///     Indicates the default selected background color.
        ///     Only one instance can be checked at a time.
        /// </summary>
        [JsonProperty]
        public bool IsChecked { get; set; }
        
        /// <summary>
        ///     These defaults are statically managed in <code>ColorPicker</code> so their color won't matter.
        /// </summary>
        [JsonProperty]
        public bool IsDefault { get; set; }

        /// <summary>
        /// Default themes need only a name because their colors come from ColorPicker; other themes
        /// also need a color list.
        /// </summary>
        public bool IsValid()
        {
            return !string.IsNullOrEmpty(Name) && (IsDefault || ThemeColors != null);
        }
    }
}
