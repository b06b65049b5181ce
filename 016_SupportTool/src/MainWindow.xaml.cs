/*
 * Main window code-behind: after loading the layout it calls
 * ProcessHelper.RestrictToSingleInstance, then binds a MainViewModel that is given a new
 * ConfigFileHelper.
 */
using SupportTool.Main;
using System.Windows;

namespace SupportTool
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
            ProcessHelper.RestrictToSingleInstance();
            DataContext = new MainViewModel(new ConfigFileHelper());
        }
    }
}
