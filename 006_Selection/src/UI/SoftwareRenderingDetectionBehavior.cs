/*
 * Decides once, when the window is initialized, whether to treat rendering as software-only and
 * stores the answer in an inheritable attached property. ForceEnable overrides every other input
 * and yields false. Otherwise the flag is true if ForceDisable or any detected condition holds:
 * the per-user registry setting, a remote desktop session, a render tier below 2, software-only
 * process mode, four or more monitors, or three or more monitors with more than one larger than
 * 1920x1200.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;
using Microsoft.Win32;
using ObsaDex.WinForms;

namespace Selection.UI
{
    class SoftwareRenderingDetectionBehavior : Behavior<Window>
    {
        /// <summary>
        /// These switches are static, so they are shared by every window and must be set before the
        /// window's Initialized event fires.
        /// </summary>
        public static bool ForceDisable { get; set; } = false;
        public static bool ForceEnable { get; set; } = false;

        public static readonly DependencyProperty SoftwareRenderingProperty =
            DependencyProperty.RegisterAttached("IsSoftwareRendering",
                typeof(bool),
                typeof(SoftwareRenderingDetectionBehavior),
                new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits)
            );

        public static void SetIsSoftwareRendering(UIElement element, bool value)
        {
            element.SetValue(SoftwareRenderingProperty, value);
        }

        public static bool GetIsSoftwareRendering(UIElement element)
        {
            return (bool)element.GetValue(SoftwareRenderingProperty);
        }

        private void AssociatedObject_Initialized(object sender, EventArgs e)
        {
            int disableAcceleration;
            using (var graphicsKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Avalon.Graphics"))
            {
                // A missing registry key leaves graphicsKey null, so TryParse receives null,
                // fails, and leaves the value at 0. A missing value defaults to 0 as well.
                int.TryParse(graphicsKey?.GetValue("DisableHWAcceleration", (object)0)?.ToString(), out disableAcceleration);
            }
            bool hardwareDisabled = disableAcceleration != 0;
            bool usingRemoteDesktop = RemoteDesktopDetection.IsRemoteDesktop();
            // RenderCapability.Tier keeps the tier in its high word, so 2 << 16 stands for tier 2,
            // and tiers 0 and 1 count as low.
            bool lowDisplayCapabilities = RenderCapability.Tier < (2 << 16);
            bool softwareOnlyRenderMode = RenderOptions.ProcessRenderMode == System.Windows.Interop.RenderMode.SoftwareOnly;
            bool multipleMonitors = ScreenHelper.GetNumberOfMonitors() >= 4;
            // This needs at least three monitors and at least two screens wider than 1920 or
            // taller than 1200. For example, three monitors with two at 2560x1440 qualify.
            bool monitorResolutionMode = ScreenHelper.GetNumberOfMonitors() >= 3 && ScreenHelper.GetScreenBounds().Count(bounds => bounds.Width > 1920 || bounds.Height > 1200) > 1;

            if(ForceEnable)
            {
                SetIsSoftwareRendering(AssociatedObject, false);
                return;
            }

            SetIsSoftwareRendering(AssociatedObject, ForceDisable || hardwareDisabled || usingRemoteDesktop || lowDisplayCapabilities || softwareOnlyRenderMode || multipleMonitors || monitorResolutionMode);
        }

        protected override void OnAttached()
        {
            if (AssociatedObject == null) { return; }

            AssociatedObject.Initialized += AssociatedObject_Initialized;
        }

        protected override void OnDetaching()
        {
            if (AssociatedObject == null) { return; }
            AssociatedObject.Initialized -= AssociatedObject_Initialized;
        }
    }
}
