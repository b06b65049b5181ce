/*
 * Sets the attached element Visible or Collapsed once, when the behavior attaches. It compares two
 * boolean registry items with their expected values and combines the two results with And or Or.
 */
using System;
using System.Windows;
using System.Windows.Media.Animation;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Registry;

namespace SnagitCommonDotNet.Behaviors
{
   public class DualRegistryConfigVisibilityBehavior : Behavior<UIElement>
   {
      public enum ComparisonType { And, Or }

      public BoolItem RegistryItem1 { get; set; }

      public BoolItem RegistryItem2 { get; set; }

      public ComparisonType Comparison { get; set; }

      public bool VisibleValue1 { get; set; }

      public bool VisibleValue2 { get; set; }

      public DualRegistryConfigVisibilityBehavior()
      {
         VisibleValue1 = true;
         VisibleValue2 = true;
      }

      protected override void OnAttached()
      {
         bool isVisible;
         // Both && and || short-circuit, so the second item is read only when the first result
         // does not already decide. Under And that is when item 1 matches; under Or it is when
         // item 1 does not.
         if (Comparison == ComparisonType.And)
         {
            isVisible = RegistryConfig.GetValue(RegistryItem1) == VisibleValue1 && RegistryConfig.GetValue(RegistryItem2) == VisibleValue2;
         }
         else
         {
            isVisible = RegistryConfig.GetValue(RegistryItem1) == VisibleValue1 || RegistryConfig.GetValue(RegistryItem2) == VisibleValue2;
         }
         AssociatedObject.Visibility = isVisible ? Visibility.Visible : Visibility.Collapsed;
      }
   }
}
