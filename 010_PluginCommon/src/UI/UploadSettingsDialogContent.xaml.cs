/*
 * Keeps the characters the view model lists as invalid out of the file name box, both from typed
 * input and from pastes, which are checked before they reach the text.
 */
using System.Linq;
using System.Windows;
using System.Windows.Input;

namespace PluginCommon.UI
{
    public sealed partial class UploadSettingsDialogContent : PluginDialogContent
    {
        public UploadSettingsDialogContent(UploadSettingsVm viewModel)
        {
            InitializeComponent();
            ViewModel = viewModel;
            DataObject.AddPastingHandler(FileNameTextBox, OnFileNamePaste);
        }

        /// <summary>
        /// When the view model is not an UploadSettingsVm, the empty array lets every character
        /// through.
        /// </summary>
        private char[] InvalidCharacters => (ViewModel as UploadSettingsVm)?.InvalidCharacters ?? new char[0];

        /// <summary>
        /// Characters the cloud refuses in a file name are not taken, typed or pasted.
        /// </summary>
        private void OnFileNameTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled drops the whole composition if any of its characters is invalid.
            e.Handled = e.Text.Any(InvalidCharacters.Contains);
        }

        private void OnFileNamePaste(object sender, DataObjectPastingEventArgs e)
        {
            var text = e.DataObject.GetData(DataFormats.UnicodeText) as string;
            // Non-text data passes; text with any invalid character cancels the whole paste
            // instead of having it stripped.
            if (text != null && text.Any(InvalidCharacters.Contains))
            {
                e.CancelCommand();
            }
        }
    }
}
