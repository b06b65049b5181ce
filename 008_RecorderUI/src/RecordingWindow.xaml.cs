namespace RecorderUI
{
    /// <summary>
    /// Interaction logic for RecordingWindow.xaml
    /// </summary>
    public partial class RecordingWindow
    {
        public RecordingWindow()
        {
            InitializeComponent();
        }
    }
}
