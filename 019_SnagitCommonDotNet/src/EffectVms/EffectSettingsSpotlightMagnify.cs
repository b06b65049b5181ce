/*
 * Holds spotlight and magnify settings: magnification, dim, blur, a drop-shadow flag, a
 * resize-canvas flag, and horizontal and vertical offsets. Only magnification is range-checked;
 * every other value is stored exactly as given.
 */
using System;
using WPFCommonViewModel.Validation;

namespace SnagitCommonDotNet.EffectVms
{
    public class EffectSettingsSpotlightMagnify : EffectSettings
    {
        /// <summary>
        /// These are the bounds the Magnification setter enforces. The starting magnification of
        /// 100 sits at the lower bound.
        /// </summary>
        public const double MagnificationMin = 100;
        public const double MagnificationMax = 400;

        private double _magnification = 100;
        private double _dim;
        private double _blur;
        private bool _hasDropShadow;
        private bool _resizeCanvas = true;
        private double _horizontalOffset;
        private double _verticalOffset;

        public double Magnification
        {
            get { return _magnification; }
            set
            {
                // The value is clamped before it is stored: for example, 50 becomes 100, 500
                // becomes 400, and 250 stays 250.
                value = Math.Min(Math.Max(MagnificationMin, value), MagnificationMax);
                SetProperty(ref _magnification, value);
            }
        }
        public double Dim
        {
            get { return _dim; }
            set { SetProperty(ref _dim, value); }
        }
        public double Blur
        {
            get { return _blur; }
            set { SetProperty(ref _blur, value); }
        }
        public bool HasDropShadow
        {
            get { return _hasDropShadow; }
            set { SetProperty(ref _hasDropShadow, value); }
        }
        public bool ResizeCanvas
        {
            get { return _resizeCanvas; }
            set { SetProperty(ref _resizeCanvas, value); }
        }
        public double HorizontalOffset
        {
            get { return _horizontalOffset; }
            set { SetProperty(ref _horizontalOffset, value); }
        }
        public double VerticalOffset
        {
            get { return _verticalOffset; }
            set { SetProperty(ref _verticalOffset, value); }
        }
    }
}
