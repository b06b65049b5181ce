/*
 * Shows the page that runs while setup is in progress. Init sets the starting action text and
 * wires the cancel button, and each per-operation Setup method changes that text. SetProgressLevel
 * drives the progress bar, and each call also makes sure the marketing animation has been started
 * once. Unless SetUseActualValue(true) has been called, the bar never moves backwards: a lower
 * percentage nudges it forward by a tiny step instead. GetAnimationPosition exposes the
 * animation's current offset.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace SnagitBA
{
    /// <summary>
    /// Interaction logic for ProgressUserControl.xaml
    /// </summary>
    public partial class ProgressUserControl : UserControl
    {
        /// <summary>
        /// Keeps Play from being called again on every progress update.
        /// </summary>
        private bool _hasMarketingAnimationStarted = false;
        private double _progressValue; // Only used to smoothly interpolate the progress bar

        // Lock progress updates to only go forward (hates reporting regressions)
        private bool _bUseActualValue;
        /// <summary>
        /// Makes sure the starting text and the cancel handler are applied only on the first Init.
        /// </summary>
        private bool _initialized = false;

        public ProgressUserControl()
        {
            // Add the shared waiting dialog text to the resources cache
            Resources.MergedDictionaries.Add(SharedDictionaryManager.SharedDictionary);

            InitializeComponent();
        }

        public void Init(RoutedEventHandler handler)
        {
            if (!_initialized)
            {
                // Update some views
              ActionTextBlock.Text = Properties.Resources.ProgressDialog_ActionTextBlock_StartingInstall;

                // Subscribe to the cancel event
                SetCancelSetupHandler(handler);
            }

            // Set outside the if, so later calls change nothing.
            _initialized = true;
        }

        #region Get ready for stuff
        public void SetupForInstall()
        {
            marketingAnimation.Visibility = Visibility.Visible;
            StartMarketingAnimation();
        }

        public void SetupForModify()
        {
            ActionTextBlock.Text = Properties.Resources.ProgressDialog_ActionTextBlock_Modifying;
        }

        public void SetupForRepair()
        {
            ActionTextBlock.Text = Properties.Resources.ProgressDialog_ActionTextBlock_Repairing;
        }

        public void SetupForUninstall()
        {
            ActionTextBlock.Text = Properties.Resources.ProgressDialog_ActionTextBlock_Uninstalling;
        }

        public void SetupForCancel()
        {
            ActionTextBlock.Text = Properties.Resources.ProgressDialog_ActionTextBlock_Cancelling;
        }
        #endregion

        private void StartMarketingAnimation()
        {           
            if(!_hasMarketingAnimationStarted)
            {
                marketingAnimation.Play();
                _hasMarketingAnimationStarted = true;
            }
        }

        /// <summary>
        /// The bounds are inclusive. The method returns the bounded value and does not write
        /// through the ref parameter, so the caller has to assign the result.
        /// </summary>
        private static T Clamp<T>(T nMin, ref T nValue, T nMax) where T : IComparable<T>
        {
            if (nValue.CompareTo(nMin) < 0)
            {
                return nMin;
            }
            if (nValue.CompareTo(nMax) > 0)
            {
                return nMax;
            }
            return nValue;
        }

        #region Events
        public void SetProgressLevel(int overallPercentage)
        {
            StartMarketingAnimation();

            // Example in forward-only mode: with the bar at 40, a report of 35 gives 40.001, and a
            // report of 60 jumps straight to 60. With actual values on, 35 is shown as 35.
            if (overallPercentage < _progressValue && !_bUseActualValue)
                _progressValue += .001;

            else
                _progressValue = overallPercentage;
            
            // T is inferred as double here, so 0 and 100 become double bounds.
            _progressValue = Clamp(0, ref _progressValue, 100);
            OverallPercentageProgressBar.Value = _progressValue;
        }
        #endregion Events

        /// <summary>
        /// Each call adds another subscription. Init calls it only on its first run.
        /// </summary>
        public void SetCancelSetupHandler(RoutedEventHandler handler)
        {
            CancelSetupButton.Click += handler;
        }

        /// <summary>
        /// Returns whatever the animation control reports, which can be null.
        /// </summary>
        public TimeSpan? GetAnimationPosition() => marketingAnimation.GetCurrentAnimationPosition();

        /// <summary>
        /// Switches SetProgressLevel between the forward-only nudge and showing each reported
        /// percentage as it is.
        /// </summary>
        public void SetUseActualValue(bool bUseActualValue) => _bUseActualValue = bUseActualValue;
    }
}
