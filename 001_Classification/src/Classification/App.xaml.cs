/*
 * Application class; its markup opens MainWindow.xaml as the startup window.
 */
using System.Windows;

namespace Classification
{
    public partial class App : Application
    {
        public App()
        {
        }
    }
}
