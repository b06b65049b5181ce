/*
 * Code-behind for the progress window; Escape, caught in the tunneling PreviewKeyDown, calls the
 * window's own Close, and ProgressBar's Closed handler then drops its window reference.
 */
using System.Windows.Input;
using SnagitCommonDotNet.Controls;

namespace SnagitCommonDotNet.Progress
{
    public partial class ProgressBarContent : CommonWindow
    {
        public ProgressBarContent()
        {
            InitializeComponent();

            PreviewKeyDown += ProgressBarContent_PreviewKeyDown;  
        }

        private void ProgressBarContent_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if(e.Key == Key.Escape)
            {
                Close();
            }
        }
    }
}
