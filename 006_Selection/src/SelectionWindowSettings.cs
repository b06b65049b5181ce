/*
 * Holds the options for the selection window, which the selection states read. Only region
 * selection and fullscreen are on by default, Mode starts as Video and FixedRegionSize as 0 by 0,
 * and every other flag starts false.
 */
using CodeGeneration;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using System.Xml.Serialization;
using Selection.UI;

namespace Selection
{
    [GenerateInteropDataObject(StringType.String)]
    public class SelectionWindowSettings
    {
        /// <summary>
        /// These flags are only stored here. The states read IsRegionSelectionAllowed,
        /// IsFullscreenAllowed, IsScrollingSelectionAllowed and IsGuidelinesAllowed through
        /// RegionSelectionProvider.SelectionWindowSettings.
        /// </summary>
        public bool IsRegionSelectionAllowed { get; set; } = true;
        public bool IsFreehandSelection { get; set; }
        public bool IsObjectSelection { get; set; }
        public bool IsScrollingSelectionAllowed { get; set; }
        public bool IsHelpAllowed { get; set; }
        public bool IsHelpExpanded { get; set; }
        public bool IsMagnifierAllowed { get; set; }
        public bool IsMagnifierEnabled { get; set; }
        public bool IsGuidelinesAllowed { get; set; }
        public bool IsGuidelinesEnabled { get; set; }
        public bool IsMultipleRegion { get; set; }
        public bool IsTopLevelWindowsOnly { get; set; }
        public bool IsForceDisableVisualEffects { get; set; }
        public SelectionWindowMode Mode { get; set; } = SelectionWindowMode.Video;

        public bool IsFixedRegion { get; set; }
        public bool IsFullscreenAllowed { get; set; } = true;
        public Size FixedRegionSize { get; set; } = new Size(0, 0);
    }
}
