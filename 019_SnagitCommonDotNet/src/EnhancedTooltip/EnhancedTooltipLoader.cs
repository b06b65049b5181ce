/*
 * Attaches enhanced tooltips to controls found inside a host element's visual tree. Load builds a
 * localized page URI for each tool in a fixed list and calls AddToControl for it. AddToControl
 * finds the control by exact tooltip text, tooltip substring or Name, then chooses a panel: the
 * host's content panel, or else the control's nearest Panel ancestor. If that panel already holds
 * a tooltip for the control, only the view model's source URI changes. Otherwise a new tooltip
 * with a generated unique name is added, and the control's standard tooltips are disabled when the
 * registry flag is on. ToggleToolTips walks a control and its template's visual tree to set the
 * tooltip flag.
 */
using SnagitCommonDotNet.Localization;
using SnagitCommonDotNet.Registry;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonControls.ExtensionMethods;
using Control = System.Windows.Controls.Control;
using ContentControl = System.Windows.Controls.ContentControl;
using ScrollViewer = System.Windows.Controls.ScrollViewer;

namespace SnagitCommonDotNet.EnhancedTooltip
{
    /// <summary>
    /// Static class that contains methods to create and load Enhanced Tooltips using
    /// builder methods and extension methods.
    /// </summary>
    public static class EnhancedTooltipLoader
    {
        /// <summary>
        /// Static counter shared by every host; incremented after each use, so names run
        /// DynamicPopupFrame1, DynamicPopupFrame2 and so on.
        /// </summary>
        private static int _popupIdFactory = 1;

        /// <summary>
        /// Automation loader.
        /// </summary>
        /// <param name="hostControl"></param>
        public static void Load(FrameworkElement hostControl)
        {
            // The current UI culture's two-letter language name is passed through
            // GetTwoToThreeLetterCodeMapping, and the result becomes the language segment of every
            // page path below.
            var isoCode = DependencyContainer.Resolve<ISupportedLanguageProvider>().GetTwoToThreeLetterCodeMapping(Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
            // The {0} placeholder is filled with each tool's folder name, giving one page per tool
            // and language.
            var sourceUriString = "http://LocalFiles/EnhancedTooltips/{0}/" + isoCode + "/index.html";
            // Most tools are matched by a substring of their localized description within the
            // control's tooltip, so a tooltip with extra text around the description still
            // matches. A tool whose control is not found is skipped without error.
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolArrowDescription, string.Format(sourceUriString, "arrow-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolBlurDescription, string.Format(sourceUriString, "blur-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolCalloutDescription, string.Format(sourceUriString, "callout-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolCropDescription, string.Format(sourceUriString, "crop-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolCutoutDescription, string.Format(sourceUriString, "cut-out-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolEraseDescription, string.Format(sourceUriString, "eraser-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolFavoritesDescription, string.Format(sourceUriString, "favorites-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolFillDescription, string.Format(sourceUriString, "fill-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolHighlightDescription, string.Format(sourceUriString, "highlighter-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolLineDescription, string.Format(sourceUriString, "line-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolMagicWandDescription, string.Format(sourceUriString, "magic-wand-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolMagnifyDescription, string.Format(sourceUriString, "magnify-tool"), hostControl);
            // The more-tools page is attached three ways: to the control whose tooltip equals the
            // more-button text exactly, and to the controls named MoreToggle and EditToggle.
            AddToControl(ControlIdMode.ExactToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolsMoreButtonToolTip, string.Format(sourceUriString, "more-tool"), hostControl);
            AddToControl(ControlIdMode.Name, ControlOrientation.Vertical, "MoreToggle", string.Format(sourceUriString, "more-tool"), hostControl);
            AddToControl(ControlIdMode.Name, ControlOrientation.Vertical, "EditToggle", string.Format(sourceUriString, "more-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolMoveDescription, string.Format(sourceUriString, "move-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolPen, string.Format(sourceUriString, "pen-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolSelection, string.Format(sourceUriString, "selection-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolShape, string.Format(sourceUriString, "shape-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolSimplifiedUIDescription, string.Format(sourceUriString, "simplify-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolStampDescription, string.Format(sourceUriString, "stamp-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolStepDescription, string.Format(sourceUriString, "step-tool"), hostControl);
            AddToControl(ControlIdMode.FuzzyToolTip, ControlOrientation.Vertical, SnagitCommonDotNetRes.Resources.ToolTextDescription, string.Format(sourceUriString, "text-tool" ), hostControl);
        }

        /// <summary>
        /// Adds a new popup to the given adorner layer using the supplied controlIdMode and controlId to look up the control
        /// that the popup will be placed on.  The adorner layer can be located using the hostElement i.e. the root level
        /// element, usually the UserControl, containing all of the UI elements that we are interested in.
        /// </summary>
        /// <param name="controlIdMode">Mode used to find the control.</param>
        /// <param name="controlOrientation">Orientation at which the control will be placed.</param>
        /// <param name="controlSearch">Reference used to determine control, e.g. tooltip, Name property, etc.</param>
        /// <param name="souceUri">Source for the enhanced tooltip.</param>
        /// <param name="hostElement">Element containing the control.</param>
        public static void AddToControl(ControlIdMode controlIdMode, ControlOrientation controlOrientation, string controlSearch, string souceUri, FrameworkElement hostElement)
        {
            DependencyObject control = null;
            // Name is also the fallback for any mode not listed.
            switch (controlIdMode)
            {
                case ControlIdMode.ExactToolTip:
                    control = FindByToolTipText(hostElement, controlSearch);
                    break;
                case ControlIdMode.FuzzyToolTip:
                    control = FindByToolTipText(hostElement, controlSearch, false);
                    break;
                case ControlIdMode.Name:
                default:
                    control = FindByName(hostElement, controlSearch);
                    break;
            }

            // No matching control means no tooltip and no error.
            if (control == null)
            {
                return;
            }

            AddToControl(control, controlOrientation, souceUri, hostElement);
        }

        /// <summary>
        /// The control must be a UIElement, because it is cast to one for the existing-tooltip
        /// check and for the new popup. offset and pointOffset are only passed on to the view
        /// model.
        /// </summary>
        public static void AddToControl(DependencyObject control, ControlOrientation controlOrientation, string souceUri, FrameworkElement hostElement, double offset = 0, double pointOffset = 0)
        {
            // Horizontal places the popup to the right and Vertical below; any other orientation
            // keeps the Right default.
            var placement = PlacementMode.Right;
            switch (controlOrientation)
            {
                case ControlOrientation.Horizontal:
                    placement = PlacementMode.Right;
                    break;
                case ControlOrientation.Vertical:
                    placement = PlacementMode.Bottom;
                    break;
            }

            // If the host is a ContentControl whose Content is a Panel, every tooltip for that
            // host goes into that one panel. Otherwise, including when Content is not a Panel, the
            // control's nearest Panel ancestor is used.
            var hostPanel = hostElement is ContentControl hostElementAsContentControl ? hostElementAsContentControl.Content as Panel : default;
            var panel = hostPanel ?? control.FindVisualAncestor<Panel>();

            if (panel == null)
            {
                //No panel found
                return;
            }

            // Lookup is per panel and per target. A repeat call for the same control only replaces
            // the existing view model's source URI, which the tooltip picks up on the next hover
            // when it builds a new binding.
            var existingEnhancedTooltip = panel.Children.OfType<EnhancedTooltip>().Where(tooltip => tooltip.PlacementTarget == (UIElement)control);
            if (existingEnhancedTooltip.Any())
            {
                var vm = existingEnhancedTooltip.First().DataContext as EnhancedTooltipVm;
                vm.ToolTipSourceUri = souceUri;
                return;
            }

            // The view model holds the target, orientation, page URI and offsets; EnhancedTooltip
            // reads it through DataContext.
            var enhancedTooltipModel = new EnhancedTooltipVm(control, controlOrientation, souceUri, offset, pointOffset);
            // The constructor subscribes to the control's mouse events, so the tooltip reacts to
            // hovers as soon as it is created.
            var enhancedTooltip = new EnhancedTooltip((UIElement)control)
            {
                Name = $"DynamicPopupFrame{_popupIdFactory++}",
                Placement = placement,
                DataContext = enhancedTooltipModel
            };

            panel?.Children.Add(enhancedTooltip);

            // Standard tooltips are turned off here only if the flag is on at attach time;
            // EnhancedTooltip also toggles them through its view model on each hover.
            if (RegistryConfig.GetValue(BoolItem.EnableEnhancedTooltips))
            {
                ToggleToolTips(control, false);
            }
        }

        /// <summary>
        /// Sets the tooltip flag on the element, then on its applied template's visual
        /// tree. ScrollViewer templates are skipped the same way as in FindByName.
        /// </summary>
        public static void ToggleToolTips(DependencyObject dependencyObject, bool enable = false)
        {
            // The flag is set on every object passed in, Control or not. Only a Control with a
            // non-empty template that is not a ScrollViewer is descended into.
            ToolTipService.SetIsEnabled(dependencyObject, enable);
            var element = dependencyObject as Control;
            if (element != null)
            {
                if (element.Template == null || !element.Template.HasContent || element is ScrollViewer)
                {
                    return;
                }

                // Applying the template first makes sure its visual tree exists. The template root
                // is taken as the control's first visual child, and a control with no visual
                // children stops here.
                element.ApplyTemplate();
                var templateRoot = VisualTreeHelper.GetChildrenCount(element) > 0 ? VisualTreeHelper.GetChild(element, 0) : null;
                if (templateRoot == null)
                {
                    return;
                }

                // The root is toggled first, then each descendant returned by
                // FindChildrenInVisualTree. A descendant that is itself a templated Control
                // recurses again, so nested templates are covered too.
                ToggleToolTips(templateRoot, enable);

                var children = templateRoot.FindChildrenInVisualTree<DependencyObject>();
                if (children != null)
                {
                    foreach (var item in children)
                    {
                        if (item != null)
                        {
                            ToggleToolTips(item, enable);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Depth-first search through visual children, returning the first object whose tooltip is
        /// a string equal to soughtText, or containing it when exactMatch is false. Non-string
        /// tooltips never match. Example: with soughtText "Arrow", a tooltip "Arrow (A)" matches
        /// only in fuzzy mode. It returns null when nothing matches.
        /// </summary>
        private static DependencyObject FindByToolTipText(DependencyObject dependencyObject, string soughtText, bool exactMatch = true)
        {
            var tooltip = ToolTipService.GetToolTip(dependencyObject) as string;
            if (tooltip == soughtText || (!exactMatch && (tooltip?.Contains(soughtText) == true)))
            {
                return dependencyObject;
            }

            var count = VisualTreeHelper.GetChildrenCount(dependencyObject);
            for (var i = 0; i < count; i++)
            {
                var current = FindByToolTipText(VisualTreeHelper.GetChild(dependencyObject, i), soughtText, exactMatch);
                if (current != null)
                {
                    return current;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first object whose Name equals soughtName. The order checked is: the element
        /// itself, its tooltip when that is a DependencyObject, its control template, then its
        /// children.
        /// </summary>
        private static DependencyObject FindByName(DependencyObject dependencyObject, string soughtName)
        {
            if (dependencyObject is FrameworkElement frameworkElement)
            {
                if (frameworkElement.Name == soughtName)
                {
                    return dependencyObject;
                }

                // Tooltip content is not part of the element's visual tree, so it is searched on
                // its own.
                if (frameworkElement.ToolTip is DependencyObject toolTipAsDependency)
                {
                    var tooltipName = FindByName(toolTipAsDependency, soughtName);
                    if (tooltipName != null)
                    {
                        return tooltipName;
                    }
                }
            }

            if (dependencyObject is Control control)
            {
                if (control.Template != null && control.Template.HasContent)
                {
                    // Scroll viewer will ASSERT HARD if you call this method using Control.Template.LoadContent().FindName(parameter)
                    // so we search the template for the named control
                    var templateElement = control.Template.FindName(soughtName, control);
                    // Template.FindName only finds parts of a template already applied to this
                    // control.
                    if (templateElement != null)
                    {
                        return templateElement as DependencyObject;
                    }

                    // ScrollViewer is excluded from LoadContent for the reason given in the
                    // comment above; other controls get a second search once their template
                    // has been applied.
                    if (!(control is ScrollViewer))
                    {
                        // If the first lookup missed, the template is applied, and the search is
                        // repeated only when ApplyTemplate reports that it built the visual tree.
                        var appliedTemplateElement = control.ApplyTemplate() ? control.Template.FindName(soughtName, control) : null;
                        if (appliedTemplateElement != null)
                        {
                            return appliedTemplateElement as DependencyObject;
                        }
                    }
                }
            }

            // Menus and menu items are searched through Items rather than visual children, so item
            // containers not yet rendered can still be found. Items that are not
            // DependencyObjects, such as plain strings or data objects, are skipped.
            if (dependencyObject is Menu menu)
            {
                foreach (var item in menu.Items)
                {
                    var tempDependencyObject = item is DependencyObject itemAsDependencyObject ? FindByName(itemAsDependencyObject, soughtName) : null;
                    if (tempDependencyObject != null)
                    {
                        return tempDependencyObject;
                    }
                }
            }
            else if (dependencyObject is MenuItem menuItem)
            {
                foreach (var item in menuItem.Items)
                {
                    var tempDependencyObject = item is DependencyObject itemAsDependencyObject ? FindByName(itemAsDependencyObject, soughtName) : null;
                    if (tempDependencyObject != null)
                    {
                        return tempDependencyObject;
                    }
                }
            }
            else if (dependencyObject is Popup popup)
            {
                // A popup's child lives outside the popup's visual tree, so it is followed
                // explicitly.
                var tempDependencyObject = popup.Child != null ? FindByName(popup.Child, soughtName) : null;
                if (tempDependencyObject != null)
                {
                    return tempDependencyObject;
                }
            }
            else
            {
                // Any other element falls back to a depth-first walk of its visual children.
                var count = VisualTreeHelper.GetChildrenCount(dependencyObject);
                for (var i = 0; i < count; i++)
                {
                    var current = FindByName(VisualTreeHelper.GetChild(dependencyObject, i), soughtName);
                    if (current != null)
                    {
                        return current;
                    }
                }
            }
            return null;
        }
    }
}
