namespace RecorderUI
{
    /// <summary>
    /// Interaction logic for RecordingDialogControls.xaml
    /// </summary>
    public partial class RecordingDialogControls
    {
        public RecordingDialogControls()
        {
            InitializeComponent();
        }
    }
}
