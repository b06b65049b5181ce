using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DocumentComparison;
using System.ComponentModel;

namespace DocumentComparison
{
    public partial class ProgressWindow : Window, ICompareUICallback
    {
        // Delegate for close window 
        private delegate void NoArgDelegate();

        // Delegate for update progress of compare procedure 
        private delegate void OneIntArgDelegate(int percentage);

        // Delegate for update stage name of compare procedure 
        private delegate void OneStringArgDelegate(String stageName);

        // Comapare
        private Comparator comparator;

        // Whether comparison has been started by this window
        private bool isActive = false;

        // Create a new instance for the ProgressWindow class 
        public ProgressWindow(Comparator _comparator)
        {
            InitializeComponent();

            comparator = _comparator;
        }

        // Make closing correct
        private void progressWindow_Closing(object sender, CancelEventArgs e)
        {
            comparator.CancelCompare();
        }

        // Start coparation when loading the window
        public void progressWindow_Loaded(object sender, EventArgs e)
        {
            if (!isActive)
            {
                isActive = true;
                comparator.Compare();
            }
        }

        // Configure progress bar when compare is started
        public void OnCompareStarted()
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NoArgDelegate(UpdateUIOnCompareStarted));
        }

        // Configure progress bar for compare stages
        private void UpdateUIOnCompareStarted()
        {
            processingProgressBar.Maximum = 100f;
            processingProgressBar.Value = 0f;
        }

        // Update progress of compare procedure
        public void SetPercentage(int percentage)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new OneIntArgDelegate(UpdateUIOnProgress), percentage);
        }

         // Update UI while compraring 
        private void UpdateUIOnProgress(int percentage)
        {
            processingProgressBar.Value = percentage;
        }

        // Update name of compare stage 
        public void UpdateStage(string stageName)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new OneStringArgDelegate(UpdateUIOnUpdateStage), stageName);
        }

        // Update name of current compare stage 
        private void UpdateUIOnUpdateStage(string stageName)
        {
            processingLabel.Content = stageName;
        }

        // Update maximun value of progress bar
        public void OnInitMaxValue(int maxValue)
        {
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new OneIntArgDelegate(UpdateUIOnInitMaxValue), maxValue);
        }

        private void UpdateUIOnInitMaxValue(int maxValue)
        {
            processingProgressBar.Maximum = maxValue;
        }

        // Close progress window when compare will be completed
        public void OnCompareFinished()
        {
            isActive = false;

            // update the UI
            Dispatcher.BeginInvoke(DispatcherPriority.Normal, new NoArgDelegate(Close));
        }

        // Cancel when button "Cancel" is pressed 
        private void cancelButton_Click(object sender, RoutedEventArgs e)
        {
            comparator.CancelCompare();
        }
    }
}
