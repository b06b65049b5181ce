/*
 * Dialog that asks for a new category name and checks it before accepting it. The Add button and
 * the Enter key run the same check. Only a name that passes is stored, and it is trimmed before
 * storing. The caller reads CategoryName after the window closes.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


namespace Classification {
    /// <summary>
    /// Interaction logic for AddCategoryWindow.xaml
    /// </summary>
    public partial class AddCategoryWindow : Window {
        string name;

        /// <summary>
        /// Stays null unless the Add check passed, so closing with Escape or the window frame
        /// leaves it null.
        /// </summary>
        public string CategoryName {
            get { return name; }
        }

        public AddCategoryWindow() {
            InitializeComponent();
            categoryTextBox.Focus();
        }

        private void addButton_Click(object sender, RoutedEventArgs e) {
            // These are path separators, the drive colon and wildcard and redirection characters.
            char[] forbiddenChars = new char[] { '\\', '/', ':', '*', '?', '<', '>', '|' };

            if (categoryTextBox.Text.Trim().Length == 0) {
                MessageBox.Show("Class name can not be empty", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                categoryTextBox.Focus();
                return;
            }
            
            // This test runs on the untrimmed text, but spaces are not in the list, so the result
            // is the same as on trimmed text.
            if (categoryTextBox.Text.IndexOfAny(forbiddenChars) != -1) {
                MessageBox.Show("Class name contains one of the illegal symbols", "Error", MessageBoxButton.OK, MessageBoxImage.Error);
                categoryTextBox.Focus();
                return; 
            }

            name = categoryTextBox.Text.Trim();
            this.Close();
        }

        private void categoryTextBox_KeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Return) {
                // KeyEventArgs is a RoutedEventArgs, so Enter goes through the same checks as the
                // button.
                addButton_Click(sender, e);
            } else if (e.Key == Key.Escape) {
                this.Close();
            }
        }
    }
}
