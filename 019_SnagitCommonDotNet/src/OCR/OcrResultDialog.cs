/*
 * Result window bound to OcrResultVm; Escape calls its save-and-close command, and Ctrl+C in the
 * rich text box calls the copy-all command with that box as parameter.
 */
using SnagitCommonDotNet.Controls;
using System.Windows;
using System.Windows.Input;

namespace SnagitCommonDotNet.OCR
{
    public partial class OcrResultDialog : CommonWindow
    {
        public OcrResultDialog(OcrResultVm viewModel)
        {
            DataContext = viewModel;
            InitializeComponent();
            PreviewKeyDown += (s, e) =>
            {
                if (e?.Key == Key.Escape)
                {
                    (DataContext as OcrResultVm)?.SaveWindowStateAndCloseCommand?.Execute(null);
                }
            };
        }

        private void RichTextBox_OnKeyUp(object sender, KeyEventArgs e)
        {
            var richTextBox = sender as System.Windows.Controls.RichTextBox;
            if (richTextBox == null)
                return;

            // Modifiers is compared for equality, so Ctrl+Shift+C or Ctrl+Alt+C does not trigger
            // the copy-all command.
            if (e?.Key == Key.C && e.KeyboardDevice != null && e.KeyboardDevice.Modifiers == ModifierKeys.Control)
                (DataContext as OcrResultVm)?.CopyAllRichTextCommand?.Execute(richTextBox);
        }
    }
}
