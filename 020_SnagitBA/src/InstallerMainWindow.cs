/*
 * Drives the installer's main window through the install, modify, repair, uninstall and cancel
 * flows. The current flow is kept in the bootstrapper string variable
 * TSC_BOOTSTRAPPER_INTERNAL_STATE: Init seeds it with "Install", and the panel setup methods, the
 * close button and the cancel dialog read or rewrite it. Init must run before the window is shown,
 * because the SourceInitialized handler hands the native window handle to Bootstrapper. A running
 * copy of the product sets IsBlocked, and the detection methods ask it to close, then start the
 * install or open the uninstall pages once it is gone. Confirming cancel sets IsCancelling, which
 * CheckForCancelMessage turns into Result.Cancel.
 */
using SnagitBA.Properties;
using SnagitBA.ViewModel;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using WixToolset.BootstrapperApplicationApi;
using LaunchAction = WixToolset.BootstrapperApplicationApi.LaunchAction;

namespace SnagitBA
{
    public partial class InstallerMainWindow
    {
        /// <summary>
        /// The open confirmation dialog, or null. ShowCancelWindow sets it, and it is cleared when
        /// the exit is confirmed or by CloseCancelWindow.
        /// </summary>
        private SetupCancelWindow cancelWindow;

        public SnagitBootstrapperApplication Bootstrapper { get; private set; }
        public bool IsWorking { get; set; }
        public bool IsCancelling { get; set; }
        public bool IsBlocked { get; set; }
        public bool HasError { get; set; }

        private bool IsInstalling
        {
            // True only when the flow variable is exactly "Install"; string.Compare is
            // case-sensitive here, so "install" would not match.
            get { return string.Compare(this.Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Install") == 0; }
        }

        private bool StartSnagitNow
        {
            // The start-now option counts as on only when its variable is exactly "1"; any other
            // value, "0" included, counts as off.
            get { return string.Compare(this.Bootstrapper.GetString("TSC_START_NOW"), "1") == 0; }
        }

        public InstallerMainWindow()
        {
            // The shared dictionary is merged before InitializeComponent so that resources the
            // markup looks up already exist when it loads.
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);
            InitializeComponent();

            // The native handle exists only once the window source is initialized, so it is passed
            // to the bootstrapper from that event rather than from here.
            this.SourceInitialized += this.MainWindow_SourceInitialized;
        }

        public void Init(SnagitBootstrapperApplication application)
        {
            this.Title = SnagitBA.Properties.Resources.ApplicationName;
            this.Bootstrapper = application;
            this.ViewModel = new MainWindowViewModel(application);
            this.InstallPanel.Init(this.Bootstrapper);
            this.IsWorking = false;
            this.IsCancelling = false;
            this.HasError = false;
            // Checks for a running copy at startup; while blocked, the close button closes the
            // window instead of offering to cancel.
            this.IsBlocked = CleanShutdown.ImmediatelyDetectSnagit();
            // Every session starts in the install flow, which the panel setup methods and the
            // close logic read later.
            this.Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Install");
            // These subscriptions are removed again in OnWindowClosed.
            this.Bootstrapper.UninstallPreviousMajorsStarted += this.OnUninstallPreviousMajorsStart;
            this.Bootstrapper.UninstallPreviousMajorsEnded += this.OnUninstallPreviousMajorsEnd;
        }

        private void MainWindow_SourceInitialized(object sender, EventArgs e)
        {
            this.Bootstrapper.InstallerWindowHandle = new WindowInteropHelper(this).Handle;
        }

        public MainWindowViewModel ViewModel
        {
            // Returns null if DataContext holds anything other than a MainWindowViewModel.
            get { return DataContext as MainWindowViewModel; }
            set { this.DataContext = value; }
        }

        public bool ChooseLocationRequested { get; set; }

        public void SetupProgressPanelState()
        {
            string value = this.Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");
            switch (value)
            {
                case "Install":
                // Unrecognized flow values share the install layout through this default label.
                default:
                    this.ProgressPanel.SetupForInstall();
                    break;

                case "Modify":
                    this.ProgressPanel.SetupForModify();
                    break;

                case "Repair":
                    this.ProgressPanel.SetupForRepair();
                    break;

                case "Uninstall":
                    this.ProgressPanel.SetupForUninstall();
                    break;

                case "Cancel":
                    this.ProgressPanel.SetupForCancel();
                    break;
            }
        }

        public void SetupFinishedPanelState()
        {
            string value = this.Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");


            switch (value)
            {
                case "Install":
                default:
                    // Hands the progress panel's animation position on so the finished panel's
                    // animation continues from the same point; it starts from zero when no
                    // position is available.
                    var animationPosition = this.ProgressPanel.GetAnimationPosition();
                    if (!animationPosition.HasValue)
                        animationPosition = TimeSpan.Zero;
                    this.FinishedPanel.SetupForInstall(animationPosition.Value);
                    break;

                case "Modify":
                    this.FinishedPanel.SetupForModify();
                    break;

                case "Repair":
                    this.FinishedPanel.SetupForRepair();
                    break;

                case "Uninstall":
                    this.FinishedPanel.SetupForUninstall();
                    break;

                case "Cancel":
                    this.FinishedPanel.SetupForCancel();
                    break;
            }

            // Work counts as over once the finished panel is set up; the cancel path checks this
            // flag before jumping straight to this page.
            IsWorking = false;
        }

        public void SetProgressLevel(int overallPercentage)
        {
            this.ProgressPanel.SetProgressLevel(overallPercentage);
        }

        public void SetInstallStatus(string status)
        {
            this.ProgressPanel.ActionTextBlock.Text = status;
        }

        private void Background_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            DragMove();
        }

        private void btnClose_Click(object sender, RoutedEventArgs e)
        {
            // Three outcomes. On the finished page after an install with start-now set, the
            // product is launched and the window closes. On the finished page, or when blocked or
            // failed, the window closes, launching the product first only if the error came from
            // the UninstallerTool package and start-now is set. Otherwise the user is mid-flow and
            // gets the cancel confirmation.
            var visualState = this.InstallerStates.CurrentState;
            if ((string.Compare(visualState.Name, "MainPage_FinishedVisible") == 0) && this.IsInstalling && this.StartSnagitNow)
            {
                this.Bootstrapper.StartSnagit();
                Close();
            }
            else if ((string.Compare(visualState.Name, "MainPage_FinishedVisible") == 0) || IsBlocked || HasError)
            {
                if (this.ViewModel.ErrorMessageVM.ErrorInPackage == ErrorInPackage.UninstallerTool && this.StartSnagitNow)
                {
                    this.Bootstrapper.StartSnagit();
                    Close();
                }
                else
                {
                    // Stops the background detection that DetectAndCloseSnagit may have started,
                    // before the window closes.
                    CleanShutdown.StopSnagitDetectionThread();
                    Close();
                }
            }
            else
            {
                ShowCancelWindow();
            }
        }

        private void btnMinimize_Click(object sender, RoutedEventArgs e)
        {
            this.WindowState = System.Windows.WindowState.Minimized;
        }

        private void btnCloseSnagit_Click(object sender, RoutedEventArgs e)
        {
            this.DetectAndCloseSnagit();
        }

        public void DetectAndCloseSnagit()
        {
            // Checks again rather than using the stored flag, so a copy that was closed in the
            // meantime is not waited for.
            this.IsBlocked = CleanShutdown.ImmediatelyDetectSnagit();

            if (this.IsBlocked)
            {
                // Asks the running copy to close, then watches for it in the background and
                // reports the result to SnagitDetectionComplete; with nothing running, that method
                // is called directly with false.
                CleanShutdown.CloseSnagit();
                CleanShutdown.StartSnagitDetectionThread(this.SnagitDetectionComplete);
            }
            else
            {
                this.SnagitDetectionComplete(false);
            }
        }

        private void SnagitDetectionComplete(bool isSnagitRunning)
        {
            this.IsBlocked = isSnagitRunning;
            // Acts only once nothing is running and the finished page is not showing. The install
            // flow starts the installation, the uninstall flow breaks out of the switch to open
            // the maintenance page, and any other flow returns without doing anything.
            if (!isSnagitRunning && (string.Compare(this.InstallerStates.CurrentState.Name, "MainPage_FinishedVisible") != 0))
            {
                string value = this.Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE");
                switch (value)
                {
                    case "Install":
                        this.Bootstrapper.BeginInstallationFlow();
                        return;

                    case "Uninstall":
                        break;

                    default:
                        return;
                }

                this.Bootstrapper.SetVisualState(this.MainGrid, "MainPage_ModifyRepairUninstallVisible", true);
                // The remove page is shown directly inside the maintenance page only when the
                // engine's launch action is Uninstall.
                if (this.Bootstrapper.Action() == LaunchAction.Uninstall)
                {
                    this.Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Uninstall");
                    this.Bootstrapper.SetVisualState(ModifyRepairUninstallPanel.MainGrid, "ModifyRepairUninstall_RemovePageVisible", true);
                }
            }
        }

        private void OnWindowClosed(object sender, EventArgs e)
        {
            this.Bootstrapper.UninstallPreviousMajorsStarted -= this.OnUninstallPreviousMajorsStart;
            this.Bootstrapper.UninstallPreviousMajorsEnded -= this.OnUninstallPreviousMajorsEnd;
            CleanShutdown.StopSnagitDetectionThread();
            // Exit code 0 is reported to the engine however the window was closed.
            this.Bootstrapper.Exit(0);
        }

        public void OnUninstallPreviousMajorsStart(object sender, EventArgs e)
        {
            // While earlier major versions are being removed, the cancel button is hidden (keeping
            // its space) and the close button collapsed, so neither can interrupt that step;
            // OnUninstallPreviousMajorsEnd restores both.
            this.ProgressPanel.CancelSetupButton.Visibility = Visibility.Hidden;
            this.btnClose.Visibility = System.Windows.Visibility.Collapsed;
        }

        public void OnUninstallPreviousMajorsEnd(object sender, EventArgs e)
        {
            this.ProgressPanel.CancelSetupButton.Visibility = Visibility.Visible;
            this.btnClose.Visibility = System.Windows.Visibility.Visible;
        }

        public void ShowCancelWindow()
        {
            // Once the exit has been confirmed, further cancel requests do nothing.
            if (!(this.IsCancelling))
            {
                this.cancelWindow = new SetupCancelWindow();
                this.cancelWindow.SetExitSetupHandler((object _sender, RoutedEventArgs _e) =>
                {
                    this.IsCancelling = true;
                    this.ProgressPanel.ActionTextBlock.Text = SnagitBA.Properties.Resources.ProgressDialog_ActionTextBlock_Cancelling;
                    // Switching the flow to Cancel makes the finished panel use its cancel layout.
                    this.Bootstrapper.SetString("TSC_BOOTSTRAPPER_INTERNAL_STATE", "Cancel");
                    cancelWindow.Close();
                    cancelWindow = null;
                    this.ProgressPanel.SetUseActualValue(true);

                    // With no work running, nothing else would move the window on, so it goes
                    // straight to the finished page; while work runs, CheckForCancelMessage
                    // returns Cancel instead.
                    if (this.IsWorking == false)
                    {
                        this.Bootstrapper.SetVisualState(this.MainGrid, "MainPage_FinishedVisible", true);
                        SetupFinishedPanelState();
                    }
                });
                this.cancelWindow.Show();
            }
        }

        public void CloseCancelWindow()
        {
            if (this.cancelWindow != null)
            {
                // Clears the cancelling flag only when a confirmation window was actually open.
                this.IsCancelling = false;
                this.cancelWindow.Close();
                this.cancelWindow = null;
            }
        }

        public Result CheckForCancelMessage(Result result)
        {
            // Example: Result.Ok passed in while IsCancelling is true comes back as Result.Cancel;
            // when not cancelling, the result is returned unchanged.
            if (this.IsCancelling)
            {
                result = Result.Cancel;
            }
            return result;
        }

        public void ShowNonDefaultLocationError()
        {
            NonDefaultInstallLocationErrorWindow window = new NonDefaultInstallLocationErrorWindow();
            window.Owner = this;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            // The handler is attached only for the dialog's modal lifetime, because ShowDialog
            // blocks until the dialog closes.
            window.ChooseLocationRequested += OnChooseLocationRequested;
            window.ShowDialog();
            window.ChooseLocationRequested -= OnChooseLocationRequested;
        }

        public void ShowNonDefaultLocationWarning()
        {
            NonDefaultInstallLocationWarningWindow window = new NonDefaultInstallLocationWarningWindow();
            window.Owner = this;
            window.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            window.ChooseLocationRequested += OnChooseLocationRequested;
            window.ShowDialog();
            window.ChooseLocationRequested -= OnChooseLocationRequested;
        }

        private void OnChooseLocationRequested(object sender, EventArgs e)
        {
            // Does nothing if the options panel or the bootstrapper is not available yet.
            // Otherwise it records the request, reinitializes the options panel, shows it and
            // opens folder selection.
            if (this.InstallPanel?.OptionsPanel != null && this.Bootstrapper != null)
            {
                this.ChooseLocationRequested = true;
                this.InstallPanel.OptionsPanel.Init(this.Bootstrapper);
                this.Bootstrapper.SetVisualState(this.InstallPanel.MainGrid, "Install_OptionsPanelVisible", true);
                this.InstallPanel.OptionsPanel.SelectDestinationFolder();
            }
        }
    }
}
