/*
 * Passes the state of a coachmark tour to event handlers: step count, mode, whether it is active,
 * and whether focus was lost.
 */
using System;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    public class CoachmarkEventArgs : EventArgs
    {
        public int TotalSteps { get; set; }
        public OnboardingEnum WalkthroughModeEnum { get; set; }
        public bool IsWorkflowActive { get; set; }
        public bool HasLostFocusDuringTour { get; set; }
    }
}
