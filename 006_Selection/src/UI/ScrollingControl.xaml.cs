/*
 * Defines IsAnimating, an attached bool whose value inherits down the element tree. A value set on
 * an ancestor is therefore seen by descendants, where ScrollingArrowAnimationBehavior reads it
 * through GetIsAnimating.
 */
using System.Windows;

namespace Selection.UI
{
    /// <summary>
    /// Interaction logic for ScrollingControl.xaml
    /// </summary>
    public partial class ScrollingControl
    {
        /// <summary>
        /// AffectsRender requests a re-render whenever the value changes.
        /// </summary>
        public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.RegisterAttached("IsAnimating", typeof(bool), typeof(ScrollingControl), new FrameworkPropertyMetadata(false, FrameworkPropertyMetadataOptions.AffectsRender | FrameworkPropertyMetadataOptions.Inherits));
        
        public ScrollingControl()
        {
            InitializeComponent();
        }

        public static void SetIsAnimating(UIElement element, bool value)
        {
            element.SetValue(IsAnimatingProperty, value);
        }

        public static bool GetIsAnimating(UIElement element)
        {
            return (bool)element.GetValue(IsAnimatingProperty);
        }
    }
}
