namespace SnagitCommonDotNet.IUE
{
    /// <summary>
    /// The onboarding tours; Default and None pick no tour.
    /// </summary>
    public enum OnboardingEnum
    {
        Default,
        None,
        QuickVideo,
        EnhancedScreenshots,
        VisualDocs
    }

    /// <summary>
    /// Where a tour's workflow was started.
    /// </summary>
    public enum WorkflowStartedFrom
    {
        WelcomeWindow,
        StartedFromOtherProcess
    }
}
