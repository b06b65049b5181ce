/*
 * Answers and sets feature switch states by forwarding to an injected controller, which is keyed
 * by name. The enum overloads first map the feature through GetFeatureName, so an attribute Name
 * takes precedence over the enum text. The enum-based IsFeatureEnabled is virtual and forwards to
 * the string overload.
 */
using SnagitCommonDotNet.Logging;

namespace SnagitCommonDotNet.FeatureSwitch
{
    public class FeatureSwitchManager : IFeatureSwitch
    {
        private readonly IFeatureSwitchController _controller;
        private readonly ICommonMessageLogger _commonMessageLogger;

        public FeatureSwitchManager(IFeatureSwitchController controller, ICommonMessageLogger commonMessageLogger)
        {
            _controller = controller;
            _commonMessageLogger = commonMessageLogger;
        }

        public virtual bool IsFeatureEnabled(SwitchedFeature feature)
        {
            return IsFeatureEnabled(feature.GetFeatureName());
        }

        public bool IsFeatureEnabled(string featureName)
        {
            return _controller.IsFeatureEnabled(featureName);
        }

        public void SetFeatureSwitchEnabled(SwitchedFeature feature, bool enabled)
        {
            _controller.SetFeatureSwitchEnabled(feature.GetFeatureName(), enabled);
        }
    }
}
