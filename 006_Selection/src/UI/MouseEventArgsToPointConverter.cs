/*
 * Turns a mouse event into the pointer position relative to the element passed as parameter. A
 * null event gives null.
 */
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.Triggers;

namespace Selection.UI
{
    class MouseEventArgsToPointConverter : IEventArgsConverter
    {
        public object Convert(object value, object parameter)
        {
            var mouseEventValue = (MouseEventArgs)value;
            var element = (FrameworkElement)parameter;

            return mouseEventValue?.GetPosition(element);
        }
    }
}
