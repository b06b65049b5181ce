/*
 * Turns the onboarding tour lifecycle (start, completion and early exit) into tracker events under
 * the Onboarding group. Start and completion events are chosen by tour mode and by where the tour
 * was launched. For welcome-window starts, the choice also depends on whether the editor or the
 * capture process launched it. Modes that a method does not handle throw
 * ArgumentOutOfRangeException. Exit events carry a text summary built by
 * CustomEventStateToStringConverter, giving the tour name, the step and the origin. A null
 * controller silently skips recording, but mode validation still throws.
 */
using System;
using SnagitCommonDotNet.IUE.Interfaces;
using SnagitCommonDotNet.Trackerbird;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE.Coachmarks
{
    public class CoachmarkAnalytics : ICoachmarkAnalytics
    {
        /// <summary>
        /// May be null; every call uses ?., so events are dropped but the switch still runs.
        /// </summary>
        private readonly ITrackerbirdController _trackerbirdController;

        public CoachmarkAnalytics(ITrackerbirdController trackerbirdController)
        {
            _trackerbirdController = trackerbirdController;
        }

        public void TrackWorkflowStarted(OnboardingEnum walkthroughModeEnum, WorkflowStartedFrom workflowStartedFrom, SnagitProcess snagitProcess = SnagitProcess.Editor)
        {
            // Any origin other than WelcomeWindow is treated as the learning center.
            if (workflowStartedFrom == WorkflowStartedFrom.WelcomeWindow)
            {
                TrackWorkflowStartedFromWelcome(walkthroughModeEnum, snagitProcess);
                return;
            }

            TrackWorkflowStartedFromLearningCenter(walkthroughModeEnum);
        }

        /// <summary>
        /// OnboardingEnum.None has no case here, so a learning-center start with None throws.
        /// </summary>
        private void TrackWorkflowStartedFromLearningCenter(OnboardingEnum walkthroughMode)
        {
            switch (walkthroughMode)
            {
                case OnboardingEnum.QuickVideo:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, TrackerEvent.OnboardingStartQVLearningCenter);
                    break;
                case OnboardingEnum.EnhancedScreenshots:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, TrackerEvent.OnboardingStartESLearningCenter);
                    break;
                case OnboardingEnum.VisualDocs:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, TrackerEvent.OnboardingStartVDLearningCenter);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(walkthroughMode), walkthroughMode, null);
            }
        }

        private void TrackWorkflowStartedFromWelcome(OnboardingEnum walkthroughMode, SnagitProcess process)
        {
            // Any process other than Editor selects the capture/tray variant of the event.
            bool isFromEditor = (process == SnagitProcess.Editor);

            switch (walkthroughMode)
            {
                // None from the welcome window counts as a replay of the tour rather than a
                // specific walkthrough.
                case OnboardingEnum.None:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, isFromEditor ? TrackerEvent.OnboardingStartReplayTourEditor : TrackerEvent.OnboardingStartReplayTourTray);
                    break;
                case OnboardingEnum.QuickVideo:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, isFromEditor ? TrackerEvent.OnboardingStartQVWelcomeEdit : TrackerEvent.OnboardingStartQVWelcomeCap);
                    break;
                case OnboardingEnum.EnhancedScreenshots:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, isFromEditor ? TrackerEvent.OnboardingStartESWelcomeEdit : TrackerEvent.OnboardingStartESWelcomeCap);
                    break;
                case OnboardingEnum.VisualDocs:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, isFromEditor ? TrackerEvent.OnboardingStartVDWelcomeEdit : TrackerEvent.OnboardingStartVDWelcomeCap);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(walkthroughMode), walkthroughMode, null);
            }
        }

        public void TrackWorkflowCompleted(OnboardingEnum walkthroughMode, WorkflowStartedFrom workflowStartedFrom)
        {
            // Completion supports only the three concrete tours; None throws.
            bool fromWelcome = workflowStartedFrom == WorkflowStartedFrom.WelcomeWindow;

            switch (walkthroughMode)
            {
                case OnboardingEnum.QuickVideo:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, fromWelcome ? TrackerEvent.OnboardingCompletedQVWelcome : TrackerEvent.OnboardingCompletedQVLearningCenter);
                    break;
                case OnboardingEnum.EnhancedScreenshots:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, fromWelcome ? TrackerEvent.OnboardingCompletedESWelcome : TrackerEvent.OnboardingCompletedESLearningCenter);
                    break;
                case OnboardingEnum.VisualDocs:
                    _trackerbirdController?.TrackEventUnderGroup(TrackerGroup.Onboarding, fromWelcome ? TrackerEvent.OnboardingCompletedVDWelcome : TrackerEvent.OnboardingCompletedVDLearningCenter);
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(walkthroughMode), walkthroughMode, null);
            }
        }

        /// <summary>
        /// Custom Event Order:
        /// Name of Tour | Step Exited | Workflow Started From
        /// Quick Video  | 4           | Editor
        /// </summary>
        public void TrackCustomEventExitedTour(OnboardingEnum walkthroughMode, int currentStep, bool isWorkflowComplete, SnagitProcess currentProcess, bool lostFocus, bool workflowStartedFromEditor, bool commandCameFromOtherApp = false)
        {
            // Nothing is recorded when no tour is running, when the tour has already finished, or
            // when the current process is Capture.
            if (walkthroughMode == OnboardingEnum.None || isWorkflowComplete || currentProcess == SnagitProcess.Capture)
            {
                return;
            }

            // The reported origin comes from the workflowStartedFromEditor flag, not from
            // currentProcess.
            var startedFromProcess = workflowStartedFromEditor ? SnagitProcess.Editor : SnagitProcess.Capture;

            // Loss of focus uses a separate event name, but the text payload is the same.
            if (lostFocus)
            {
                _trackerbirdController?.TrackEventUnderGroupText(TrackerGroup.Onboarding, TrackerEvent.OnboardingExitedTourFocus, CustomEventStateToStringConverter(walkthroughMode, currentStep, startedFromProcess));
            }
            else
            {
                _trackerbirdController?.TrackEventUnderGroupText(TrackerGroup.Onboarding, TrackerEvent.OnboardingExitedTour, CustomEventStateToStringConverter(walkthroughMode, currentStep, startedFromProcess));
            }
        }

        private string CustomEventStateToStringConverter(OnboardingEnum walkthroughMode, int currentStepNumber, SnagitProcess startedFromProcess)
        {
            var customEvent = new System.Text.StringBuilder();

            // Capture-started tours report the step one higher, so step 3 becomes 4.
            if (startedFromProcess == SnagitProcess.Capture)
            {
                currentStepNumber++;
            }

            customEvent.Append("Name of Tour: ");

            switch (walkthroughMode)
            {
                case OnboardingEnum.QuickVideo:
                    customEvent.Append("Quick Video");
                    break;
                case OnboardingEnum.EnhancedScreenshots:
                    customEvent.Append("Enhanced Screenshots");
                    break;
                case OnboardingEnum.VisualDocs:
                    customEvent.Append("Visual Docs");
                    break;
                // Unlike the tracking methods, an unknown mode yields "Unknown" here instead of
                // throwing.
                default:
                    customEvent.Append("Unknown");
                    break;
            }

            customEvent.Append(" | Step Exited: ");
            customEvent.Append(currentStepNumber);
            customEvent.Append(" | Workflow Started From: ");
            // Enum ToString gives the member name; QuickVideo at step 3 started from Capture
            // produces "Name of Tour: Quick Video | Step Exited: 4 | Workflow Started From:
            // Capture".
            customEvent.Append(startedFromProcess.ToString());
            return customEvent.ToString();
        }
    }
}
