using System.Windows;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.FeatureSwitch
{
    /// <summary>
    /// Attached properties that collapse an element when its switched feature is off, or on when
    /// Inverse is set.
    /// </summary>
    public class FeatureSwitch : DependencyObject
    {
        private const string _switchedFeature = "SwitchedFeature";
        private const string _visibility = "Visibility";
        private const string _inverse = "Inverse";

        /// <summary>
        /// Resolved once when the type is first used; a null manager leaves visibility untouched.
        /// </summary>
        public static IFeatureSwitch FeatureSwitchManager { get; set; } = DependencyContainer.Resolve<IFeatureSwitch>();

        /// <summary>
        /// int.MinValue marks "no feature set", so elements without SwitchedFeature are never
        /// changed.
        /// </summary>
        private static SwitchedFeature _switchedFeatureDependencyPropertyDefault = (SwitchedFeature)int.MinValue;
        public static readonly DependencyProperty SwitchedFeatureProperty =
            DependencyProperty.RegisterAttached(_switchedFeature,
                                                typeof(SwitchedFeature),
                                                typeof(FeatureSwitch),
                                                new FrameworkPropertyMetadata(_switchedFeatureDependencyPropertyDefault, OnSwitchedFeatureChanged));

        private static void OnSwitchedFeatureChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            // All three change handlers recompute visibility from the current values, so setting
            // order does not matter.
            UpdateVisibility((SwitchedFeature)e.NewValue, (UIElement)d, GetVisibility((UIElement)d));
        }

        /// <summary>
        /// Sets the switched feature associated with the dependency property.
        /// </summary>
        /// <param name="element">UI element to attach SwitchedFeature dependency property.</param>
        /// <param name="value">SwitchedFeature value for the dependency property.</param>
        public static void SetSwitchedFeature(UIElement element, SwitchedFeature value)
        {
            element.SetValue(SwitchedFeatureProperty, value);
        }

        /// <summary>
        /// Gets the switched feature associated with the dependency property.
        /// </summary>
        /// <param name="element">UI element from which to pull attached SwitchedFeature dependency property.</param>
        /// <returns>SwitchedFeature value for the dependency property.</returns>
        public static SwitchedFeature GetSwitchedFeature(UIElement element)
        {
            return (SwitchedFeature)element.GetValue(SwitchedFeatureProperty);
        }

        /// <summary>
        /// Visibility to apply while the feature is enabled; disabled always gives Collapsed.
        /// </summary>
        public static readonly DependencyProperty VisibilityProperty =
            DependencyProperty.RegisterAttached(_visibility,
                                                typeof(Visibility),
                                                typeof(FeatureSwitch),
                                                new FrameworkPropertyMetadata(Visibility.Visible, OnVisibilityChanged));

        private static void OnVisibilityChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateVisibility(GetSwitchedFeature((UIElement)d), (UIElement)d, (Visibility)e.NewValue);
        }

        /// <summary>
        /// Sets the new visibility value associated with the dependency property.
        /// </summary>
        /// <param name="element">UI element to attach Visibility dependency property.</param>
        /// <param name="visibility">Visibility value for the dependency property.</param>
        public static void SetVisibility(UIElement element, Visibility visibility)
        {
            element.SetValue(VisibilityProperty, visibility);
        }

        /// <summary>
        /// Gets a visibility value associated with the dependency property.
        /// </summary>
        /// <param name="element">UI element from which to pull attached Visibility dependency property.</param>
        /// <returns>Visibility value for the dependency property.</returns>
        public static Visibility GetVisibility(UIElement element)
        {
            return (Visibility)element.GetValue(VisibilityProperty);
        }

        public static readonly DependencyProperty InverseProperty =
            DependencyProperty.RegisterAttached(_inverse,
                typeof(bool),
                typeof(FeatureSwitch),
                new FrameworkPropertyMetadata(false, OnInverseChanged));

        private static void OnInverseChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UpdateVisibility(GetSwitchedFeature((UIElement)d), (UIElement)d, GetVisibility((UIElement)d));
        }

        /// <summary>
        /// Sets the inverse value associated with the depdency property.
        /// </summary>
        /// <param name="element">UI element to attach Inverse dependency property.</param>
        /// <param name="value">Inverse value for the dependency property.</param>
        public static void SetInverse(UIElement element, bool value)
        {
            element.SetValue(InverseProperty, value);
        }

        /// <summary>
        /// Gets the inverse value associated with the depdency property.
        /// </summary>
        /// <param name="element">UI element fromw which to pull attached Inverse dependency property.</param>
        /// <returns>Inverse value for the dependency property.</returns>
        public static bool GetInverse(UIElement element)
        {
            return (bool)element.GetValue(InverseProperty);
        }

        private static void UpdateVisibility(SwitchedFeature switchedFeature, UIElement element, Visibility visibility)
        {
            if (FeatureSwitchManager == null || switchedFeature == _switchedFeatureDependencyPropertyDefault)
            {
                return;
            }

            bool featureEnabled = GetInverse(element) ? !FeatureSwitchManager.IsFeatureEnabled(switchedFeature) : FeatureSwitchManager.IsFeatureEnabled(switchedFeature);
            // The element's own Visibility is overwritten, so it should be set through this
            // attached property instead.
            element.Visibility = featureEnabled ? visibility : Visibility.Collapsed;
        }
    }
}
