/*
 * Slides a FrameworkElement up out of view and back down like a drawer, optionally animating the
 * Height of ContainingStackPanel so the space around it follows. Whenever the desired size
 * changes, OnSizeChanged installs a fresh TranslateTransform at the resting position for
 * IsExpanded and snaps the container height to match. Later IsExpanded changes animate that
 * transform's Y and the container height over AnimationDuration using EasingFunction. The original
 * RenderTransform is saved on attach and restored on detach.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   internal class DrawerStyleExpanderBehavior : Behavior<FrameworkElement>
   {
      public TimeSpan AnimationDuration
      {
         get => (TimeSpan) GetValue(AnimationDurationProperty);
         set => SetValue(AnimationDurationProperty, value);
      }

      public FrameworkElement ContainingStackPanel
      {
         get => (FrameworkElement) GetValue(ContainingStackPanelProperty);
         set => SetValue(ContainingStackPanelProperty, value);
      }

      public IEasingFunction EasingFunction
      {
         get => (IEasingFunction) GetValue(EasingFunctionProperty);
         set => SetValue(EasingFunctionProperty, value);
      }

      public bool IsExpanded
      {
         get => (bool) GetValue(IsExpandedProperty);
         set => SetValue(IsExpandedProperty, value);
      }

      private static void OnIsTranslatedChanged(object sender, DependencyPropertyChangedEventArgs e)
      {
         ((DrawerStyleExpanderBehavior) sender).OnIsTranslatedChanged();
      }

      private void OnIsTranslatedChanged()
      {
         var transform = AssociatedObject?.RenderTransform as TranslateTransform;

         // Until OnSizeChanged has installed a TranslateTransform, toggling IsExpanded does
         // nothing.
         if (transform == null)
         {
            return;
         }

         var duration = new Duration(AnimationDuration);

         // Collapsed means shifted up by the element's own height: with ActualHeight 120, Y
         // animates to -120 when collapsing and to 0 when expanding.
         DoubleAnimation animation = new DoubleAnimation(IsExpanded ? 0 : AssociatedObject.ActualHeight * -1, duration) { EasingFunction = EasingFunction };
         transform.BeginAnimation(TranslateTransform.YProperty, animation);

         if (ContainingStackPanel != null)
         {
            // The container height runs in step with the slide, going from 120 to 0 when
            // collapsing and from 0 to 120 when expanding.
            animation = new DoubleAnimation(IsExpanded ? 0 : AssociatedObject.ActualHeight, IsExpanded ? AssociatedObject.ActualHeight : 0, duration) { EasingFunction = EasingFunction };
            ContainingStackPanel.BeginAnimation(FrameworkElement.HeightProperty, animation);
         }
      }

      protected override void OnAttached()
      {
         _oldTransform                   =  AssociatedObject.RenderTransform;
         AssociatedObject.SizeChanged    += OnSizeChanged;
         base.OnAttached();
      }

      protected override void OnDetaching()
      {
         AssociatedObject.RenderTransform = _oldTransform;
         AssociatedObject.SizeChanged    -= OnSizeChanged;
         base.OnDetaching();
      }

      private void OnSizeChanged(object sender, EventArgs eventArgs)
      {
         if (AssociatedObject.DesiredSize != _currentSize)
         {
            _currentSize = AssociatedObject.DesiredSize;
            // Placing the new transform straight at its resting position keeps a collapsed drawer
            // fully hidden after its content changes height.
            AssociatedObject.RenderTransform = new TranslateTransform(0, IsExpanded ? 0 : AssociatedObject.DesiredSize.Height * -1);

            // Uses a zero-length animation rather than setting Height, because a held animation
            // value from an earlier toggle would override a local value.
            ContainingStackPanel?.BeginAnimation(FrameworkElement.HeightProperty, new DoubleAnimation(0, IsExpanded ? AssociatedObject.DesiredSize.Height : 0, TimeSpan.Zero));
         }
      }

      private Transform _oldTransform;

      /// <summary>
      /// Starting at zero means the first nonzero desired size triggers the setup.
      /// </summary>
      private Size _currentSize = new Size(0, 0);

      public static readonly DependencyProperty AnimationDurationProperty = DependencyProperty.Register
      (
         nameof(AnimationDuration),
         typeof(TimeSpan),
         typeof(DrawerStyleExpanderBehavior),
         new PropertyMetadata(TimeSpan.FromMilliseconds(200))
      );

      public static readonly DependencyProperty ContainingStackPanelProperty = DependencyProperty.Register
      (
         nameof(ContainingStackPanel),
         typeof(FrameworkElement),
         typeof(DrawerStyleExpanderBehavior),
         new PropertyMetadata(null)
      );

      public static readonly DependencyProperty EasingFunctionProperty = DependencyProperty.Register
      (
         nameof(EasingFunction),
         typeof(IEasingFunction),
         typeof(DrawerStyleExpanderBehavior),
         new PropertyMetadata(null)
      );

      public static readonly DependencyProperty IsExpandedProperty = DependencyProperty.Register
      (
         nameof(IsExpanded),
         typeof(bool),
         typeof(DrawerStyleExpanderBehavior),
         new((false), OnIsTranslatedChanged)
      );
   }
}
