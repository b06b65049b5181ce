/*
 * Holds trim settings: an auto-trim flag and left, top, right and bottom amounts. All of them
 * start at zero or off, and each raises a change notice through SetProperty when set. None of the
 * amounts is bounded or checked against the others here.
 */
using System;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsTrim : EffectSettings
    {
        private bool _autoTrim;
        private int _left;
        private int _top;
        private int _right;
        private int _bottom;

        public bool AutoTrim
        {
            get { return _autoTrim; }
            set { SetProperty(ref _autoTrim, value); }
        }

        public int Left
        {
            get { return _left; }
            set { SetProperty(ref _left, value); }
        }

        public int Top
        {
            get { return _top; }
            set { SetProperty(ref _top, value); }
        }

        public int Right
        {
            get { return _right; }
            set { SetProperty(ref _right, value); }
        }

        public int Bottom
        {
            get { return _bottom; }
            set { SetProperty(ref _bottom, value); }
        }
    }

}
