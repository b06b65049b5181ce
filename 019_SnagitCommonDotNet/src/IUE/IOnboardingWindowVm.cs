namespace SnagitCommonDotNet.IUE
{
    /// <summary>
    /// Opens the onboarding (welcome tour) window.
    /// </summary>
    public interface IOnboardingWindowVm
    {
        void ShowWindow();
    }
}
