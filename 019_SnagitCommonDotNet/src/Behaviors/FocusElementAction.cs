/*
 * Moves focus to the action's target when its trigger fires, and selects all of the text when
 * SelectAllText is set and the target is a TextBox.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   public class FocusElementAction : TargetedTriggerAction<DependencyObject>
   {
      public bool SelectAllText
      {
         get => (bool) GetValue(SelectAllTextProperty);
         set => SetValue(SelectAllTextProperty, value);
      }

      protected override void Invoke(object parameter)
      {
         if (Target is not IInputElement target) { return; }

         // Records the target as the focused element of its focus scope, giving it logical focus
         // there, before keyboard focus is requested.
         FocusManager.SetFocusedElement(FocusManager.GetFocusScope(Target), target);

         target.Focus();

         if (SelectAllText && target is TextBox textBox)
         {
            textBox.SelectAll();
         }
      }

      public static readonly DependencyProperty SelectAllTextProperty =
         DependencyProperty.Register(nameof(SelectAllText), typeof(bool), typeof(FocusElementAction), new(false));
   }
}
