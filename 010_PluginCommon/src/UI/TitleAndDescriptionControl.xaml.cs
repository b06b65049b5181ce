/*
 * Code-behind for a control that edits a title and a description. A ValidationRule set on the
 * control is attached to both text bindings. Pastes into the description box are checked against
 * the view model's character limit, and a message box warns when the pasted text would go over it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using PluginResources = CommonManagedRes.PluginResources;

namespace PluginCommon.UI
{
    public sealed partial class TitleAndDescriptionControl : UserControl
    {
        public static readonly DependencyProperty ValidationRuleProperty =
            DependencyProperty.Register("ValidationRule", typeof(System.Windows.Controls.ValidationRule),
                                typeof(TitleAndDescriptionControl), new PropertyMetadata(OnValidationRuleChanged));

        /// <summary>
        /// The rule is added to both TitleBinding and DescriptionBinding. A null value, or a sender
        /// that is not this control type, changes nothing.
        /// </summary>
        private static void OnValidationRuleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var titleAndDescriptionControl = d as TitleAndDescriptionControl;

            if (titleAndDescriptionControl == null)
            {
                return;
            }
            if (!(e.NewValue is System.Windows.Controls.ValidationRule validationRule))
            {
                return;
            }

            titleAndDescriptionControl.TitleBinding.ValidationRules.Add(validationRule);
            titleAndDescriptionControl.DescriptionBinding.ValidationRules.Add(validationRule);
        }

        public ValidationRule ValidationRule
        {
            get => (System.Windows.Controls.ValidationRule)GetValue(ValidationRuleProperty);
            set => SetValue(ValidationRuleProperty, value);
        }

        public TitleAndDescriptionControl()
        {
            InitializeComponent();
            // The handler is registered after InitializeComponent, once DescriptionTextBox exists.
            DataObject.AddPastingHandler(DescriptionTextBox, OnPaste);
        }

        private void OnPaste(object sender, DataObjectPastingEventArgs e)
        {
            if (!e.SourceDataObject.GetDataPresent(DataFormats.UnicodeText, true))
            {
                return;
            }

            string pastedText = e.SourceDataObject.GetData(DataFormats.UnicodeText).ToString();
            // Carriage returns are removed so a CRLF line break counts as one character:
            // "ab\r\ncd" counts 5.
            pastedText = pastedText.Replace("\r", "");
            var viewModel = DataContext as ITitleAndDescriptionViewModel;

            int currentLength = viewModel.Description?.Length ?? 0;
            // Example: with 90 characters present and a limit of 100, pasting 11 characters warns
            // and pasting 10 does not. The paste is not cancelled here; only the warning is shown.
            if (pastedText.Length + currentLength > viewModel.MaxDescriptionChars)
            {
                // BeginInvoke queues the message box, so the paste handler returns without waiting
                // for it.
                Dispatcher.BeginInvoke((Func<MessageBoxResult>)(() => MessageBox.Show(PluginResources.Common_PasteOverMaxCharactersMessage,
                     viewModel.PluginContext.GetProductDisplayName())));
            }
        }


        // Need to expose this for website boolean to be able to control the Watermark
        public TextBox TitleTextBox => TitleTextBoxControl;

        // Need to expose this for click to focus in the GIF title window
        public TextBox DescriptionTextBox => DescriptionTextBoxControl;
    }
}
