/*
 * Declares the analytics calls for a coachmark walkthrough: one when a workflow starts, one when
 * it completes, and one when the tour is exited, which reports the step reached and focus state.
 */
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Utilities;
using System.Windows;

namespace SnagitCommonDotNet.IUE.Interfaces
{
    public interface ICoachmarkAnalytics
    {
        void TrackWorkflowStarted(OnboardingEnum walkthroughModeEnum, WorkflowStartedFrom workflowStartedFrom, SnagitProcess snagitProcess = SnagitProcess.Editor);
        void TrackWorkflowCompleted(OnboardingEnum walkthroughMode, WorkflowStartedFrom workflowStartedFrom);
        void TrackCustomEventExitedTour(OnboardingEnum walkthroughMode,int currentStep, bool isWorkflowComplete, SnagitProcess currentProcess, bool lostFocus, bool workflowStartedFromEditor, bool commandCameFromOtherApp = false);
    }
}
