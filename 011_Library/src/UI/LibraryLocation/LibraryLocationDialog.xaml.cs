/*
 * Code-behind for the library location window: it binds the given view model as DataContext and
 * closes with a true dialog result when the user confirms. When constructed with showWarning,
 * confirming first asks a yes/no warning question, and only Yes closes the window.
 */
using SnagitCommonDotNet.Controls;
using System.Diagnostics.CodeAnalysis;
using System.Windows;

namespace Library.UI.LibraryLocation
{
    [ExcludeFromCodeCoverage]
    public partial class LibraryLocationDialog : CommonWindow
    {
        #region Fields
        private readonly bool _showWarning;
        #endregion

        #region Ctor
        public LibraryLocationDialog(LibraryLocationDialogViewModel model, bool showWarning)
        {
            // Set before InitializeComponent so that bindings created while the markup loads
            // already see the view model.
            DataContext = model;
            _showWarning = showWarning;

            InitializeComponent();
        }
        #endregion

        #region Methods
        #region Event handling
        private void OnConfirmButtonClicked(object sender, RoutedEventArgs e)
        {
            if (_showWarning)
            {
                MessageBoxResult confirm = MessageBox.Show(
                    SnagitCommonDotNetRes.Resources.MissingLibraryAreYouSureText,
                    SnagitCommonDotNetRes.Resources.IDS_ERROR_TITLE,
                    MessageBoxButton.YesNo,
                    MessageBoxImage.Warning);

                if (confirm != MessageBoxResult.Yes)
                {
                    return;
                }
            }

            // Setting DialogResult on a modally shown window closes it and makes ShowDialog return
            // true. Answering No to the warning returns early and leaves the window open.
            DialogResult = true;
        }
        #endregion
        #endregion
    }
}
