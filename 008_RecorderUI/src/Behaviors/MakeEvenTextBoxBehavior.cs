/*
 * Rounds the number in a bound TextBox up to an even value each time its binding writes to the
 * source, then writes the corrected value back through the binding and selects the text.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Microsoft.Xaml.Behaviors;

namespace RecorderUI.Behaviors
{
   public class MakeEvenTextBoxBehavior : Behavior<TextBox>
   {
      protected override void OnAttached()
      {
         if (AssociatedObject == null)
            return;

         AssociatedObject.Unloaded += Unloaded;
         // SourceUpdated is raised only for bindings with NotifyOnSourceUpdated enabled.
         AssociatedObject.AddHandler(Binding.SourceUpdatedEvent, new RoutedEventHandler(MakeContentsEven));
      }

      protected override void OnDetaching()
      {
         if (AssociatedObject == null)
            return;

         AssociatedObject.Unloaded -= Unloaded;
         AssociatedObject.RemoveHandler(Binding.SourceUpdatedEvent, new RoutedEventHandler(MakeContentsEven));
      }

      private void Unloaded(object sender, RoutedEventArgs e)
      {
         OnDetaching();
      }

      void MakeContentsEven(object sender, EventArgs args)
      {
         // silent attempt to make even number.
         try
         {
            var num = (int)Convert.ToDouble(AssociatedObject.Text);
            // Worked examples: "7" becomes 8, and "7.9" truncates to 7 and becomes 8. For "-3",
            // the remainder is -1, giving -4. Text that is not a number throws a FormatException,
            // which is ignored.
            var even = num + (num % 2);
            if (even == num)
               return;

            AssociatedObject.Text = even.ToString();
            // Pushes the new text to the source right away, whatever the binding's update trigger
            // is.
            AssociatedObject.GetBindingExpression(TextBox.TextProperty)?.UpdateSource();
            AssociatedObject.SelectAll();
         }
         catch (FormatException) { }
         catch (InvalidCastException) { }
      }
   }
}
