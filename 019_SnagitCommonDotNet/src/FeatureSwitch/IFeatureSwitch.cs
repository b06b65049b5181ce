namespace SnagitCommonDotNet.FeatureSwitch
{
    /// <summary>
    /// Asks whether a switched feature is on; see <see cref="FeatureSwitchManager"/>.
    /// </summary>
    public interface IFeatureSwitch
    {
        bool IsFeatureEnabled(SwitchedFeature feature);
        bool IsFeatureEnabled(string featureName);
        void SetFeatureSwitchEnabled(SwitchedFeature feature, bool enabled);
    }

    /// <summary>
    /// Supplied by the native host, which keeps the switches.
    /// </summary>
    public interface IFeatureSwitchController
    {
        bool IsFeatureEnabled(string featureName);
        void SetFeatureSwitchEnabled(string featureName, bool enabled);
    }

    /// <summary>
    /// The features that can be switched; the member name is the switch's name.
    /// </summary>
    public enum SwitchedFeature
    {
        FEATURE_MICROSOFT_OCR,
        USE_POPUP_FOR_SHARE_FEEDBACK
    }
}
