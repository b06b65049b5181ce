/*
 * Places a ToolTip centred above its target and keeps its scale in step with the target's DPI. WPF
 * calls placePopup whenever it positions the popup. If the popup and target report a different
 * horizontal DPI, a flag is set, and the next LayoutUpdated while the tooltip is open closes and
 * reopens it so that placement runs again. Otherwise the tooltip's first visual child gets a
 * LayoutTransform scale.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;
using MonitorAware;
using MonitorAware.Models;

namespace Selection.UI
{
    public class ScrollingToolTipBehavior : Behavior<ToolTip>
    {
        /// <summary>
        /// Set by placePopup and consumed once by OnLayoutUpdated.
        /// </summary>
        private bool _popupNeedsRefresh = false;

        protected override void OnAttached()
        {
            AssociatedObject.CustomPopupPlacementCallback += placePopup;
            // The custom popup placement will force the popup to always place in a certain location internally.
            //  Coordinating that prevents the popup from checking for screen boundaries to ensure visibility.
            AssociatedObject.Placement = PlacementMode.Custom;
            AssociatedObject.LayoutUpdated += OnLayoutUpdated;
        }

        protected override void OnDetaching()
        {
            AssociatedObject.CustomPopupPlacementCallback -= placePopup;
            AssociatedObject.LayoutUpdated -= OnLayoutUpdated;
            base.OnDetaching();
        }

        private void OnLayoutUpdated(object sender, EventArgs e)
        {
            if (AssociatedObject.IsOpen && _popupNeedsRefresh)
            {
                // Closing and reopening makes the popup go through custom placement again.
                AssociatedObject.IsOpen = false;
                AssociatedObject.IsOpen = true;
                _popupNeedsRefresh = false;
            }
        }

        public CustomPopupPlacement[] placePopup(Size popupSize, Size targetSize, Point offset)
        {
            if (PopupInDifferentDpiThanTarget())
            {
                // on border condition, refresh popup to properly DPI align with target.
                _popupNeedsRefresh = true;
            }
            else
            {
                double popupScaleToTargetScale = GetPopupScaleToTargetScaleConversion();
                SetChildScaleTransform(new ScaleTransform(popupScaleToTargetScale, popupScaleToTargetScale));
            }

            // Centres the popup horizontally and sits it entirely above the target. For example, a
            // target 100 wide with a 60x30 popup gives (20, -30).
            var point = new Point((targetSize.Width - popupSize.Width) / 2, -popupSize.Height);
            return new CustomPopupPlacement[] { new CustomPopupPlacement(point, PopupPrimaryAxis.Horizontal) };
        }

        public void SetChildScaleTransform(Transform newTransform)
        {
            // Scales the first visual child rather than the ToolTip itself. Nothing happens if
            // that child is not a FrameworkElement.
            var panel = VisualTreeHelper.GetChild(AssociatedObject, 0) as FrameworkElement;
            if (panel != null)
            {
                panel.LayoutTransform = newTransform;
            }
        }

        private bool PopupInDifferentDpiThanTarget()
        {
            var targetDpi = DpiChecker.GetDpiFromElementOnScreen(AssociatedObject.PlacementTarget as FrameworkElement);
            var popupDpi = DpiChecker.GetDpiFromElementOnScreen(AssociatedObject);
            if (targetDpi.HasValue && popupDpi.HasValue)
            {
                // Only the X DPI is compared. If either DPI cannot be read, the two are treated as
                // equal.
                return !(popupDpi.Value.X == targetDpi.Value.X);
            }

            return false;
        }

        /// <summary>
        /// The DPI read here is the PlacementTarget's. The result is target DPI / 96 divided by the
        /// popup's own device scale, so a 144 DPI target over a popup scale of 1.0 gives 1.5.
        /// Returns 1.0 when the DPI is unknown.
        /// </summary>
        private double GetPopupScaleToTargetScaleConversion()
        {
            var popupDpi = DpiChecker.GetDpiFromElementOnScreen(AssociatedObject.PlacementTarget as FrameworkElement);
            if (popupDpi.HasValue)
            {
                double currentWindowScale = PresentationSource.FromVisual(AssociatedObject).CompositionTarget.TransformToDevice.M11;
                double currentPopupScaleToHighestDpiWindowScale = popupDpi.Value.X / 96.0;
                double currentPopupScale = currentPopupScaleToHighestDpiWindowScale / currentWindowScale;
                return currentPopupScale;
            }
            return 1.0;
        }
    }
}
