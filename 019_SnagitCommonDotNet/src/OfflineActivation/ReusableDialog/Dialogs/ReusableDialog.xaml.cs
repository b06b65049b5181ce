using SnagitCommonDotNet.OfflineActivation.ReusableDialog.CustomControls;
using SnagitCommonDotNet.OfflineActivation.ReusableDialog.DataTypes;
using SnagitCommonDotNet.OfflineActivation.ReusableDialog.ViewModel;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Input;
using WPFCommonControls.AttachedBehaviors;

namespace SnagitCommonDotNet.OfflineActivation.ReusableDialog.Dialogs
{
    [ExcludeFromCodeCoverage] // Dialog will be covered in unit test with view model class
    public partial class ReusableDialog : Window
    {

        #region Constructors

        public ReusableDialog(ReusableDialogContent content)
        {
            InitializeComponent();
            ReusableDialogContent.Content = content;
            ViewModel = content.ViewModel;
            KeyDown += CloseWindowOnEscape;
            Deactivated += CheckPopup;
            LocationChanged += CheckPopup;
            Closed += DialogClosed;
        }

        private void DialogClosed(Object sender, EventArgs e)
        {
            Cleanup();
        }

        private void Cleanup()
        {
            Content = null;
        }

        /// <returns>Returns the ReusableDialogButtonType which defines which button us clicked</returns>
        public static ReusableDialogButtonType ShowReusableDialog(ReusableDialogContent content)
        {
            var dialog = CreateReusableDialog(content, Application.Current.MainWindow);

            return dialog.ShowDialog().HasValue ? dialog.ButtonClicked : ReusableDialogButtonType.None;
        }
        /// <summary>
        /// Display a window as modal with the specified owner and specified reusable content
        /// </summary>
        /// <param name="content"><see cref="ReusableDialogContent"/> content of this dialog</param>
        /// <param name="owner"><see cref="Window"/> owner of this modal window</param>
        /// <param name="showInTaskbar"><see cref="bool"/> if to specify this window appears in the taskbar.
        /// Defaults to false.</param>
        /// <returns><see cref="bool"/> True if the Ok, Yes, or another positive value is clicked,
        /// or false if the window is closed or the Cancel, No, or another negative value is clicked.</returns>
        public static bool ShowModal(ReusableDialogContent content, Window owner, bool showInTaskbar = false)
        {
            return CreateReusableDialog(content, owner, showInTaskbar).ShowDialog().GetValueOrDefault();
        }

        /// <summary>
        /// Display the specified reusable content in a modal window
        /// </summary>
        /// <param name="content"><see cref="ReusableDialogContent"/> the reusable customization ui</param>
        /// <param name="showInTaskbar"><see cref="bool"/> if to specify this window appears in the taskbar.
        /// Defaults to false.</param>
        /// <returns><see cref="bool"/> True if the Ok, Yes, or another positive value is clicked,
        /// or false if the window is closed or the Cancel, No, or another negative value is clicked.</returns>
        public static bool ShowModal(ReusableDialogContent content, bool showInTaskbar = false)
        {
            return ShowModal(content, Application.Current.MainWindow, showInTaskbar);
        }

        private static ReusableDialog CreateReusableDialog(ReusableDialogContent content, Window owner, bool showInTaskbar = false)
        {
            return new ReusableDialog(content)
            {
                Owner = owner,
                ShowInTaskbar = showInTaskbar,
                WindowStartupLocation = WindowStartupLocation.CenterOwner
            };
        }

        public ReusableDialogViewModel ViewModel
        {
            get { return DataContext as ReusableDialogViewModel; }
            set { DataContext = value; }
        }

        private void CloseWindowOnEscape(Object sender, KeyEventArgs e)
        {
            if (ViewModel.EnableEscapeKey && e.Key == Key.Escape)
            {
                // Only fire once
                e.Handled = true;
                DialogResult = false;
                Close();
            }
        }

        private void CheckPopup(Object sender, EventArgs e)
        {
            PopupStaysOpenOnClickBehavior.ClosePopupsIfNecessary(false);
        }
        #endregion Constructors

        #region Properties

        private ReusableDialogButtonType ButtonClicked => ViewModel.ButtonClicked;

        #endregion Properties

        public void SetHeightForContent(double d)
        {
            var vm = DataContext as ReusableDialogViewModel;
            var windowHeight = d + 35;

            if (vm.ShouldShowFooter)
            {
                windowHeight += 60;
            }

            SizeToContent = SizeToContent.Manual;

            Height = windowHeight;
        }
    }
}
