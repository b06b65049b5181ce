namespace RecorderUI
{
    /// <summary>
    /// Interaction logic for RecordingHud.xaml
    /// </summary>
    public partial class RecordingHud
    {
        public RecordingHud()
        {
            InitializeComponent();
        }
    }
}
