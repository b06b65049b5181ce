/*
 * Subscribes through the descriptor looked up for the source's runtime type and forwards each
 * change as ValueChanged, with the source as sender. The descriptor holds a handler into this
 * object until Dispose removes it, so a notifier that is never disposed stays referenced and keeps
 * raising events.
 */
using System;
using System.ComponentModel;
using System.Windows;

namespace Selection.UI
{
    /// <summary>
    /// Raises <see cref="ValueChanged"/> whenever a dependency property of an object changes, until disposed.
    /// </summary>
    public sealed class PropertyChangeNotifier : IDisposable
    {
        private readonly DependencyObject _source;
        private readonly DependencyPropertyDescriptor _descriptor;

        public event EventHandler ValueChanged;

        public PropertyChangeNotifier(DependencyObject source, DependencyProperty property)
        {
            _source = source;
            _descriptor = DependencyPropertyDescriptor.FromProperty(property, source.GetType());
            _descriptor.AddValueChanged(source, OnValueChanged);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            ValueChanged?.Invoke(_source, e);
        }

        public void Dispose()
        {
            _descriptor.RemoveValueChanged(_source, OnValueChanged);
        }
    }
}
