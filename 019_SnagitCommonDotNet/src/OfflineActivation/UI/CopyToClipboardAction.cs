using System.Diagnostics.CodeAnalysis;
using System.Windows;

using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.OfflineActivation.UI
{
    /// <summary>
    /// Attached behavior that allows to copy any text to clipboard.
    /// </summary>
    /// <remarks>
    /// Due to excluding from code coverage, please keep logic as minimal as possible.
    /// </remarks>
    [ExcludeFromCodeCoverage]
    public class CopyToClipboardAction : TriggerAction<DependencyObject>
    {
        /// <summary>
        /// Gets or sets object to be converted to text and copied to clipboard.
        /// </summary>
        public object ClipboardObject
        {
            get => GetValue(ClipboardObjectProperty);
            set => SetValue(ClipboardObjectProperty, value);
        }

        /// <inheritdoc/>
        protected override void Invoke(object parameter)
        {
            // The bound object is converted with ToString when the button is clicked, so the
            // clipboard gets its current value.
            Clipboard.SetText(ClipboardObject?.ToString());
        }

        /// <summary>
        /// The property is registered with no default metadata, so its value is null until bound.
        /// </summary>
        public static readonly DependencyProperty ClipboardObjectProperty =
            DependencyProperty.Register("ClipboardObject", typeof(object), typeof(CopyToClipboardAction));
    }
}
