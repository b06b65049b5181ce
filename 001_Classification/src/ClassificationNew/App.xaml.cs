/*
 * Application class with only the default construction.
 */
using System.Windows;
using System.Windows.Controls;

namespace ClassificationNew {
    public class App : System.Windows.Application {
        public App()
            : base() {
        }
    }
}
