/*
 * Describes one color replacement: the color to find (OldColor), the color to put in its place
 * (NewColor), a mode, and how close a match must be. ColorAccuracy is the stored value. Tolerance
 * is its complement against 100; it is worked out from ColorAccuracy on every access and left out
 * of XML serialization. IsToleranceEnabled depends on OldColor's alpha, so it is re-announced
 * whenever OldColor changes.
 */
using System;
using System.Xml.Serialization;
using WPFCommonViewModel.Validation;
using ViewModelBase = WPFCommonViewModel.ViewModel.ViewModelBase;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectColorReplacement : ViewModelBase
    {
        /// <summary>
        /// OldColor starts as a default InteropColor and NewColor starts as white.
        /// </summary>
        private InteropColor _oldColor = new InteropColor();
        private InteropColor _newColor = new InteropColor() { Red = 255, Green = 255, Blue = 255 };
        private double _colorAccuracy = 100;
        private ColorReplacementMode _colorReplacementMode;

        /// <summary>
        /// Each color is rebuilt from its red, green and blue values, and its alpha is copied
        /// across as well, so the clone's colors match the original's.
        /// </summary>
        public EffectColorReplacement Clone()
        {
            var clone = (EffectColorReplacement)MemberwiseClone();
            clone.OldColor = new InteropColor(OldColor.Red, OldColor.Green, OldColor.Blue) { Alpha = OldColor.Alpha };
            clone.NewColor = new InteropColor(NewColor.Red, NewColor.Green, NewColor.Blue) { Alpha = NewColor.Alpha };
            return clone;
        }

        public InteropColor OldColor
        {
            get { return _oldColor; }
            set
            {
                if (SetProperty(ref _oldColor, value))
                {
                    // IsToleranceEnabled is derived from OldColor, so its bindings must be told to
                    // re-read.
                    OnPropertyChanged(nameof(IsToleranceEnabled));
                }
            }
        }

        public InteropColor NewColor
        {
            get { return _newColor; }
            set { SetProperty(ref _newColor, value); }
        }

        public ColorReplacementMode ColorReplacementMode
        {
            get { return _colorReplacementMode; }
            set { SetProperty(ref _colorReplacementMode, value); }
        }

        public double ColorAccuracy
        {
            get { return _colorAccuracy; }
            set
            {
                if (SetProperty(ref _colorAccuracy, value))
                {
                    // Tolerance is derived from ColorAccuracy, so a change in accuracy is
                    // announced for both.
                    OnPropertyChanged(nameof(Tolerance));
                }
            }
        }

        // Convert between ColorAccuracy and Tolerance.
        [XmlIgnore]
        public double Tolerance
        {
            // For example, ColorAccuracy 85 reads as Tolerance 15. Setting Tolerance to 30 stores
            // ColorAccuracy 70, and that setter then raises Tolerance's notice.
            get { return (100 - ColorAccuracy); }
            set { ColorAccuracy = (100 - value); }
        }

        /// <summary>
        /// True whenever OldColor's alpha is nonzero; a zero alpha turns tolerance off.
        /// </summary>
        public bool IsToleranceEnabled => 0 != _oldColor.Alpha;
    }
}
