/*
 * Holds a rotation angle, starting at 0, and a ResizeImage flag that starts on. Both raise change
 * notices when set.
 */
using System;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsRotation : EffectSettings
    {
        private int _angle;
        private bool _resizeImage = true;

        public int Angle
        {
            get { return _angle; }
            set { SetProperty(ref _angle, value); }
        }

        public bool ResizeImage
        {
            get { return _resizeImage; }
            set { SetProperty(ref _resizeImage, value); }
        }
    }
}
