/*
 * Settings for a perspective or shear effect: the type, horizontal and vertical amounts, and
 * nested border and shadow settings. Changing the type zeroes both amounts and announces them
 * together with the type-dependent range. As in the edge settings, a PropertyChanged handler on
 * the instance passes KeepControlOpenCommand on to Border and Shadow, which also receive the
 * command when they are assigned.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsPerspectiveShear : EffectSettings
    {
        private PerspectiveType _type;
        private double _horizontal;
        private double _vertical;
        private EffectSettingsBorder _border;
        private EffectSettingsShadow _shadow;

        public EffectSettingsPerspectiveShear()
        {
            // Starts with a zero-width black border and a zero-size shadow.
            Border = new EffectSettingsBorder
            {
                Width = 0,
                MainColor = new InteropColor { Red = 0, Green = 0, Blue = 0 }
            };
            Shadow = new EffectSettingsShadow
            {
                Size = 0
            };
            // Listens to its own notices, so a newly assigned KeepControlOpenCommand reaches
            // Border and Shadow.
            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// Border and Shadow are used without a null check, so both must be set whenever the
        /// command changes. The constructor sets them before it subscribes.
        /// </summary>
        private void OnPropertyChanged(object sender, PropertyChangedEventArgs args)
        {
            if (args.PropertyName == nameof(KeepControlOpenCommand))
            {
                Border.KeepControlOpenCommand = KeepControlOpenCommand;
                Shadow.KeepControlOpenCommand = KeepControlOpenCommand;
            }
        }

        public override EffectSettings Clone()
        {
            // Border and Shadow are deep-copied so the clone does not share them. The clone's
            // PropertyChanged handler is rebound to the clone itself.
            var clone = (EffectSettingsPerspectiveShear) MemberwiseClone();
            // Swaps any copied subscription to the original's handler for the clone's own, so
            // command changes on the clone reach only the clone's Border and Shadow.
            clone.PropertyChanged -= OnPropertyChanged;
            clone.PropertyChanged += clone.OnPropertyChanged;
            // Assigning through the setters also hands the copies the clone's current
            // KeepControlOpenCommand.
            clone.Border = (EffectSettingsBorder)Border.Clone();
            clone.Shadow = (EffectSettingsShadow)Shadow.Clone();
            return clone;
        }
        public PerspectiveType Type
        {
            get { return _type; }
            set
            {
                // Re-selecting the same type returns early, so the amounts are not reset.
                if (value == _type)
                {
                    return;
                }
                _type = value;
                // Both amounts go back to 0, which lies inside both the perspective range (-100 to
                // 100) and the shear range (-45 to 45). An amount left over from the old type
                // therefore never carries into the new one.
                _horizontal = 0;
                _vertical = 0;
                OnPropertyChanged(nameof(Type));
                OnPropertyChanged(nameof(Horizontal));
                OnPropertyChanged(nameof(Vertical));
                OnPropertyChanged(nameof(PerspectiveMinimum));
                OnPropertyChanged(nameof(PerspectiveMaximum));
            }
        }

        public double Horizontal
        {
            get { return _horizontal; }
            set { SetProperty(ref _horizontal, value); }
        }

        public double Vertical
        {
            get { return _vertical; }
            set { SetProperty(ref _vertical, value); }
        }

        public double PerspectiveMinimum
        {
            get
            {
                // Perspective allows -100 to 100 and Shear allows -45 to 45; PerspectiveMaximum
                // supplies the matching upper bound.
                switch (Type)
                {
                    case PerspectiveType.Perspective:
                        return -100;
                    case PerspectiveType.Shear:
                        return -45;
                    default:
                        return 100;
                }
            }
        }

        public double PerspectiveMaximum
        {
            get
            {
                switch (Type)
                {
                    case PerspectiveType.Perspective:
                        return 100;
                    case PerspectiveType.Shear:
                        return 45;
                    default:
                        return 100;
                }
            }
        }

        public EffectSettingsBorder Border
        {
            get { return _border; }
            set
            {
                // Only a newly assigned, non-null border receives the current command.
                if (SetProperty(ref _border, value) && value != null)
                {
                    _border.KeepControlOpenCommand = KeepControlOpenCommand;
                }
            }
        }

        public EffectSettingsShadow Shadow
        {
            get { return _shadow; }
            set
            {
                // Only a newly assigned, non-null shadow receives the current command.
                if (SetProperty(ref _shadow, value) && value != null)
                {
                    _shadow.KeepControlOpenCommand = KeepControlOpenCommand;
                }
            }
        }
    }

}
