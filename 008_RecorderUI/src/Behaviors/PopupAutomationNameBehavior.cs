/*
 * Gives a Popup's content an accessibility name each time the popup opens. On Opened, it walks
 * from the popup's Child up the visual tree to the topmost ancestor and sets
 * AutomationProperties.Name there. A null or empty AutomationName leaves any existing name
 * untouched.
 */
using System;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using Microsoft.Xaml.Behaviors;

namespace RecorderUI.Behaviors
{
   public class PopupAutomationNameBehavior : Behavior<Popup>
   {
      public static readonly DependencyProperty AutomationNameProperty = DependencyProperty.Register(
      nameof(AutomationName),
      typeof(string),
      typeof(PopupAutomationNameBehavior),
      new PropertyMetadata(null));

      public string AutomationName
      {
         get { return (string)GetValue(AutomationNameProperty); }
         set { SetValue(AutomationNameProperty, value); }
      }

      protected override void OnAttached()
      {
         if (AssociatedObject == null)
            return;

         AssociatedObject.Opened += AssociatedObject_Opened;
      }

      protected override void OnDetaching()
      {
         if (AssociatedObject == null)
            return;

         AssociatedObject.Opened -= AssociatedObject_Opened;
      }

      private DependencyObject GetRootVisual()
      {
         DependencyObject rootVisual = AssociatedObject.Child;
         // Popup content sits in its own visual tree, so the ancestor found is the root of the
         // popup's content, not the main window's. It returns null when Child is null.
         for (DependencyObject parentVisual = rootVisual; parentVisual != null; parentVisual = VisualTreeHelper.GetParent(parentVisual))
         {
            if (VisualTreeHelper.GetParent(parentVisual) is null)
               return parentVisual;
         }
         return null;
      }

      private void AssociatedObject_Opened(object sender, EventArgs e)
      {
         if (!string.IsNullOrEmpty(AutomationName))
            GetRootVisual()?.SetValue(AutomationProperties.NameProperty, AutomationName);
      }
   }
}
