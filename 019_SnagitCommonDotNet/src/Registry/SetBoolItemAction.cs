/*
 * XAML behaviors trigger action that writes Value to BoolItem through RegistryConfig whenever its
 * trigger fires; the trigger parameter is ignored.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Registry
{
    public class SetBoolItemAction : TriggerAction<FrameworkElement>
    {
        public BoolItem BoolItem { get; set; }
        public bool Value { get; set; }
        
        protected override void Invoke(object parameter)
        {
            RegistryConfig.SetValue(BoolItem, Value);
        }
    }
}
