/*
 * Pairs the two sides of coachmark messaging. Each Send method in ICoachmarkMessenger takes an
 * Action callback, and ICoachmarkMessengerInterop declares Receive counterparts for the continue,
 * end and active messages. StartOtherAppIfNotRunning has no Receive counterpart.
 */
using System;

namespace SnagitCommonDotNet.IUE.Interfaces
{
    public interface ICoachmarkMessenger: ICoachmarkMessengerInterop
    {
        void SendContinueWorkflow(OnboardingEnum walkthroughMode, Action callback);
        void SendEndWorkflow(bool hasLostFocusDuringTour, Action callback);
        void StartOtherAppIfNotRunning(Action callback);
        void SendWorkflowActive(bool isActive, Action callback);
    }

    public interface ICoachmarkMessengerInterop
    {
        void ReceiveContinueCoachMarkWorkflow(OnboardingEnum walkthroughMode);
        void ReceiveEndWorkflow(bool hasLostFocusDuringTour);
        void ReceiveWorkflowActive(bool isActive);
        
    }
}
