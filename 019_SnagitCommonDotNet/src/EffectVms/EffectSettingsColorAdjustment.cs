/*
 * Holds brightness, contrast, hue, saturation and gamma values for a color adjustment. It also
 * exposes a command that puts all five back to their defaults: zero for the first four and 1 for
 * gamma.
 */
using System;
using System.Xml.Serialization;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsColorAdjustment : EffectSettings
    {
        private const int DefaultBrightness = 0;
        private const int DefaultContrast = 0;
        private const int DefaultHue = 0;
        private const int DefaultSaturation = 0;
        private const double DefaultGamma = 1;

        private double _brightness;
        private double _contrast;
        private double _hue;
        private double _saturation;
        /// <summary>
        /// Gamma starts at 1 while the others start at 0, matching the Default constants that the
        /// reset uses.
        /// </summary>
        private double _gamma = DefaultGamma;
        private RelayCommand resetColorAdjustmentCommand;

        public double Brightness
        {
            get { return _brightness; }
            set { SetProperty(ref _brightness, value); }
        }

        public double Contrast
        {
            get { return _contrast; }
            set { SetProperty(ref _contrast, value); }
        }

        public double Hue
        {
            get { return _hue; }
            set { SetProperty(ref _hue, value); }
        }

        public double Saturation
        {
            get { return _saturation; }
            set { SetProperty(ref _saturation, value); }
        }

        public double Gamma
        {
            get { return _gamma; }
            set { SetProperty(ref _gamma, value); }
        }

        public System.Windows.Input.ICommand ResetColorAdjustmentCommand
        {
            get
            {
                // Created on the first read and then cached, so every binding gets the same
                // command instance.
                return resetColorAdjustmentCommand ?? (resetColorAdjustmentCommand = new RelayCommand(ResetColorAdjustment));
            }
        }

        /// <summary>
        /// Each value is reset through its property setter, so every property that actually moves
        /// raises its own change notice for the sliders bound to it.
        /// </summary>
        private void ResetColorAdjustment()
        {
            Brightness = DefaultBrightness;
            Contrast = DefaultContrast;
            Hue = DefaultHue;
            Saturation = DefaultSaturation;
            Gamma = DefaultGamma;
        }
    }
}
