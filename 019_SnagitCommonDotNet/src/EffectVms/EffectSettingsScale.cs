/*
 * Holds scale settings: a scale type, a target width and height (starting at 320 by 200), width
 * and height percentages (starting at 100), and a keep-aspect-ratio flag. While KeepAspectRatio is
 * on, setting either percentage copies the new value to the other; the target sizes are not linked
 * this way.
 */
using System;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsScale : EffectSettings
    {
        private ScaleType _effectScaleType;
        private bool _keepAspectRatio = true;
        private int _targetWidth = 320;
        private int _targetHeight = 200;
        private int _scalePercentageWidth = 100;
        private int _scalePercentageHeight = 100;

        public ScaleType EffectScaleType
        {
            get { return _effectScaleType; }
            set { SetProperty(ref _effectScaleType, value); }
        }

        public bool KeepAspectRatio
        {
            get { return _keepAspectRatio; }
            set { SetProperty(ref _keepAspectRatio, value); }
        }

        public int TargetWidth
        {
            get { return _targetWidth; }
            set { SetProperty(ref _targetWidth, value); }
        }

        public int TargetHeight
        {
            get { return _targetHeight; }
            set { SetProperty(ref _targetHeight, value); }
        }

        public int ScalePercentageWidth
        {
            get { return _scalePercentageWidth; }
            set
            {
                // For example, with KeepAspectRatio on, setting the width to 150 also stores 150
                // in the height field and announces it. The field is written directly, so the
                // height setter does not run and send the change back.
                if (SetProperty(ref _scalePercentageWidth, value) && KeepAspectRatio)
                {
                    _scalePercentageHeight = ScalePercentageWidth;
                    OnPropertyChanged(nameof(ScalePercentageHeight));
                }
            }
        }

        public int ScalePercentageHeight
        {
            get { return _scalePercentageHeight; }
            set
            {
                if (SetProperty(ref _scalePercentageHeight, value) && KeepAspectRatio)
                {
                    // The mirror of the width case: the width field takes the new height directly,
                    // and only its notice is raised.
                    _scalePercentageWidth = ScalePercentageHeight;
                    OnPropertyChanged(nameof(ScalePercentageWidth));
                }
            }
        }
    }

}
