/*
 * Shows the last page of setup. Each Setup method fills in the header and message text for one
 * outcome. For an install it also sets the button caption and plays a marketing animation from a
 * given offset. Init stores the bootstrapper on its first call. When the run came from the
 * updater, Init records in the current user's registry how long the update took, then closes the
 * window without waiting for a click. That path and the finish button both end in
 * FinishBootstrapperWork, which launches the installed application only after an install with the
 * start-now variable set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Win32;
using WixToolset.BootstrapperApplicationApi;
using SnagitBA.Properties;

namespace SnagitBA
{
    public partial class FinishedUserControl : UserControl
    {
        /// <summary>
        /// Set by the first Init call. Both properties and FinishBootstrapperWork read bootstrapper
        /// variables through it, so they need Init to have run first.
        /// </summary>
        private SnagitBootstrapperApplication Bootstrapper;

        private bool IsInstalling
        {
            // True only when the internal state variable is exactly "Install". A missing variable
            // or any other value, such as "Cancel", gives false.
            get { return string.Compare(Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE"), "Install") == 0; }
        }

        private bool StartSnagitNow
        {
            // True only when the start-now variable is exactly "1". It decides both the finish
            // button caption and the launch in FinishBootstrapperWork.
            get { return string.Compare(Bootstrapper.GetString("TSC_START_NOW"), "1") == 0; }
        }

        public FinishedUserControl()
        {
            // Add the shared waiting dialog text to the resources cache
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

            // Runs after the merge so that resource lookups in the markup find the shared entries.
            InitializeComponent();
        }

        public void Init(SnagitBootstrapperApplication application)
        {
            // Later calls keep the first application and ignore the argument, but they still run
            // the updater check below.
            if (Bootstrapper == null)
            {
                Bootstrapper    = application;
            }

            // Were we installed by an updater instance?
            if (String.Equals("1", Bootstrapper.GetString("TSC_INSTALLED_BY_UPDATER")))
            {
                // ... then we want to update our Updater registry key to reflect that we are done.
                //      UpdateStartTime - when the update started. A watchdog uses it to make sure the update doesn't take too long.
                //      InstallUpdateDurationInSeconds - how long it took from when the update started to when it finished.
                // Removing UpdateStartTime keeps the watchdog from needlessly restarting the updater.
                if (string.Equals("Cancel", Bootstrapper.GetString("TSC_BOOTSTRAPPER_INTERNAL_STATE")))
                    return;

                // Any registry failure is logged and swallowed, so the window still closes through
                // FinishBootstrapperWork.
                try
                {
                    using (RegistryKey subkey = Registry.CurrentUser.OpenSubKey(@"Software\ObsaDex\Snagit\Updater",
                               true))
                    {
                        // delete UpdateStartTime key from registry
                        if (subkey != null)
                        {
                            // A missing value gives a null string, so TryParse fails and nothing
                            // is written or deleted. A start time later than now is also left in
                            // place.
                            if (DateTime.TryParse(subkey.GetValue("UpdateStartTime")?.ToString(), out var startTime))
                            {
                                DateTime now = DateTime.Now;
                                // only compute duration if startTime is not later than now
                                if (now >= startTime)
                                {
                                    // Example: a start time of 10:00:00 read at 10:02:30 gives a
                                    // duration of 150 seconds.
                                    var duration = now - startTime;
                                    double durationSeconds = duration.TotalSeconds;
                                    // write duration to registry as InstallUpdateDurationInSeconds
                                    Bootstrapper.Log(LogLevel.Verbose,
                                        $"#@# Setting InstallUpdateDurationInSeconds key: {durationSeconds} #@#");
                                    // The duration is written before the delete, so if the write
                                    // throws, the start time stays in the key.
                                    subkey.SetValue("InstallUpdateDurationInSeconds", durationSeconds,
                                        RegistryValueKind.DWord);

                                    Bootstrapper.Log(LogLevel.Verbose,
                                        $"#@# Deleting UpdateStartTime key #@#");
                                    subkey.DeleteValue("UpdateStartTime");
                                }
                            }
                        }
                    }
                }
                catch (Exception err)
                {
                    Bootstrapper.Log(LogLevel.Verbose,
                        $"#@# Unable to set or delete Updater keys: {err.Message} #@#");
                }


                // Using FinishBootstrapperWork in lieu of replicating its intent.
                FinishBootstrapperWork();
            }
        }

        /// <summary>
        /// The button caption depends on the start-now variable, so that variable must be set
        /// before this runs. animationStart lets the animation pick up at that offset instead of
        /// starting from zero.
        /// </summary>
        public void SetupForInstall(TimeSpan animationStart)
        {
            HeaderTextBlock.Text = Properties.Resources.FinishedDialog_HeaderTextBlock_InstallSuccess;
            MessageTextBlock.Text = Properties.Resources.FinishedDialog_MessageTextBlock_InstallSuccess;

            // Without start-now, the button keeps the caption defined in the markup.
            if (StartSnagitNow)
            {
                FinishedButton.Content = Properties.Resources.FinishInstall;
            }
            marketingAnimation.Visibility = Visibility.Visible;
            marketingAnimation.Play();
            marketingAnimation.Seek(animationStart);
        }

        /// <summary>
        /// Modify, repair, uninstall and cancel only swap the two text blocks. The animation and
        /// the button caption stay as the markup defines them.
        /// </summary>
        public void SetupForModify()
        {
            HeaderTextBlock.Text = Properties.Resources.FinishedDialog_HeaderTextBlock_ModifySuccess;
            MessageTextBlock.Text = Properties.Resources.FinishedDialog_MessageTextBlock_ModifySuccess;
        }

        public void SetupForRepair()
        {
            HeaderTextBlock.Text  = Properties.Resources.FinishedDialog_HeaderTextBlock_RepairSuccess;
            MessageTextBlock.Text = Properties.Resources.FinishedDialog_MessageTextBlock_RepairSuccess;
        }

        public void SetupForUninstall()
        {
            HeaderTextBlock.Text = Properties.Resources.FinishedDialog_HeaderTextBlock_UninstallSuccess;
            MessageTextBlock.Text = Properties.Resources.FinishedDialog_MessageTextBlock_UninstallSuccess;
        }

        public void SetupForCancel()
        {
            HeaderTextBlock.Text = Properties.Resources.FinishedDialog_HeaderTextBlock_SetupCanceled;
            MessageTextBlock.Text = Properties.Resources.FinishedDialog_MessageTextBlock_SetupCanceled;
        }


        #region Event Handlers
        private void FinishedButton_Click(object sender, RoutedEventArgs e)
        {
            FinishBootstrapperWork();
        }
        #endregion Event Handlers



        /// <summary>
        /// Called from the finish button and from the updater path of Init. The launch is requested
        /// before the bootstrapper window closes.
        /// </summary>
        private void FinishBootstrapperWork()
        {
            if (IsInstalling && StartSnagitNow)
            {
                Bootstrapper.StartSnagit();    
            }

            Bootstrapper.Window.Close();
        }
    }
}
