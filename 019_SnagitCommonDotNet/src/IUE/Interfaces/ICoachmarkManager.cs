/*
 * Splits the tour contract in two: ICoachmarkManagerInterop holds only the active flag and
 * ExitWorkflow, and ICoachmarkManager extends it with coachmark registration, workflow start,
 * continue and next step, plus a TourStarted event.
 */
using SnagitCommonDotNet.Logging;
using System.Windows;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE.Interfaces
{
    public interface ICoachmarkManager : ICoachmarkManagerInterop
    {
        event RoutedEventHandler TourStarted;
        void RegisterCoachMark(CoachmarkPopup coachmark);
        void StartWorkflow(OnboardingEnum walkthroughModeEnum, WorkflowStartedFrom workflowStartedFrom);
        void ContinueWorkflow();
        void NextStep();
        void StartOtherAppIfNotRunning();
    }

    public interface ICoachmarkManagerInterop
    {
        bool IsWorkflowActive { get; set; }
        void ExitWorkflow(bool commandCameFromOtherApp = false);

    }
}
