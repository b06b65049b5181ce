/*
 * Hosts any PluginDialogContent in a WPF window owned by a native host window. The constructor
 * makes the window share the content's view model and subscribes to its close and foreground
 * requests. A close request stores the result and closes the window, which is how ShowPluginDialog
 * has a value to return once ShowDialog unblocks.
 */
using System.Windows;
using System.Windows.Interop;

namespace PluginCommon.UI
{
    public partial class PluginDialog : Window
    {
        public PluginDialogResult Result { get; private set; }

        public PluginDialogViewModel ViewModel
        {
            get => DataContext as PluginDialogViewModel;
            set => DataContext = value;
        }

        public PluginDialog(PluginDialogContent content)
        {
            InitializeComponent();
            ViewModel = content.ViewModel;
            ContentHost.Content = content;
            ViewModel.RequestClose += OnRequestClose;
            ViewModel.RequestForeground += () => Activate();
            ViewModel.DialogWindow = this;
        }

        public static PluginDialogResult ShowPluginDialog(PluginDialogContent content, System.IntPtr ownerHwnd)
        {
            // A call from another thread is re-run synchronously on the UI dispatcher, since WPF
            // windows must be created there.
            if (!Application.Current.CheckAccess())
            {
                return Application.Current.Dispatcher.Invoke(() => ShowPluginDialog(content, ownerHwnd));
            }

            var WPFDialog = new PluginDialog(content);
            // Setting Owner to the raw handle ties the dialog to the host window even though that
            // window is not WPF.
            new WindowInteropHelper(WPFDialog) { Owner = ownerHwnd };
            WPFDialog.ShowDialog();
            return WPFDialog.Result;
        }

        public static PluginDialog ShowPluginDialogNonModal(PluginDialogContent content, System.IntPtr ownerHwnd)
        {
            PluginDialog WPFDialog = null;
            if (!Application.Current.CheckAccess())
            {
                return Application.Current.Dispatcher.Invoke(() => ShowPluginDialogNonModal(content, ownerHwnd));
            }

            WPFDialog = new PluginDialog(content);
            new WindowInteropHelper(WPFDialog) { Owner = ownerHwnd };
            WPFDialog.Show();
            return WPFDialog;
        }

        private void OnRequestClose(PluginDialogResult result)
        {
            // If the window is closed any other way, Result keeps its default value.
            Result = result;
            Close();
        }
    }
}
