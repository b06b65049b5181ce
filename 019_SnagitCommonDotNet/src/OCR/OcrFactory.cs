using SnagitCommonDotNet.TORLATIX;
using SnagitCommonDotNet.FeatureSwitch;

namespace SnagitCommonDotNet.OCR
{
    /// <summary>
    /// Factory class to return the appropriate OCR Engine to use for performing OCR.
    /// 
    /// Currently, this factory supports giving the Microsoft OCR engine when the feature is on.
    /// </summary>
    public class OcrFactory : IOcrFactory
    {
        private readonly IFeatureSwitch _featureSwitch;
        private readonly MsOcr _msOcr;
        private readonly TorlatixFreOcr _torlatixOcr;

        public OcrFactory(IFeatureSwitch featureSwitch, MsOcr msOcr, TorlatixFreOcr torlatixOcr)
        {
            _featureSwitch = featureSwitch;
            _msOcr = msOcr;
            _torlatixOcr = torlatixOcr;
        }

        /// <summary>
        /// Returns the appropriate OCR Engine.
        /// The Torlatix OCR is the default OCR engine. We return Microsoft OCR engine if the feature flag is on.
        /// </summary>
        /// <returns>An OCR engine. Defaults to Torlatix OCR engine.</returns>
        public IOcrEngine GetOcrEngine()
        {
            // A missing feature switch counts as off, so Torlatix is returned; the ?? applies before
            // the conditional.
            return _featureSwitch?.IsFeatureEnabled(SwitchedFeature.FEATURE_MICROSOFT_OCR) ?? false ? _msOcr : (IOcrEngine) _torlatixOcr;
        }
    }
}
