namespace RecorderUI
{
    /// <summary>
    /// Interaction logic for TutorialControls.xaml
    /// </summary>
    public partial class TutorialControls
    {
        public TutorialControls()
        {
            InitializeComponent();
        }
    }
}
