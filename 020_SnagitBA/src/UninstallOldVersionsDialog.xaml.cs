/*
 * Asks whether to remove older versions: each button sets DialogResult and closes, so ShowDialog
 * returns true to uninstall or false to keep them, and pressing on the background drags the
 * window.
 */
using System.Windows;
using System.Windows.Input;

namespace SnagitBA
{
   /// <summary>
   /// Interaction logic for UninstallOldVersionsDialog.xaml
   /// </summary>
   public partial class UninstallOldVersionsDialog : Window
   {
      public UninstallOldVersionsDialog()
      {
         // Merged before InitializeComponent so the shared resources are already available while
         // the XAML loads.
         Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

         InitializeComponent();
      }

      private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
      {
         DragMove();
      }

      private void KeepOldVersionsButtonClick(object sender, RoutedEventArgs e)
      {
         DialogResult = false;
         Close();
      }

      private void UninstallOldVersionsClick(object sender, RoutedEventArgs e)
      {
         DialogResult = true;
         Close();
      }
   }
}
