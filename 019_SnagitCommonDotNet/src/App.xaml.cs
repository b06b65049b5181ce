/*
 * WPF application class whose constructor loads the XAML-declared resources and startup settings.
 */
using System.Windows;

namespace SnagitCommonDotNet
{
    public partial class App : Application
    {
        public App()
        {
            InitializeComponent();
        }
    }
}
