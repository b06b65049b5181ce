/*
 * Settings for an edge effect: the edge type, its size, the sides it applies to, a bevel
 * direction, and nested border and shadow settings. Changing Type resets Size to a per-type
 * default and announces Type, Size and SizeMaximum, so the size control's value and range move
 * together. The KeepControlOpenCommand inherited from EffectSettings is pushed down to Border and
 * Shadow in two cases: when either of them is assigned, and whenever the command itself changes.
 * The second case works through a PropertyChanged handler that the instance subscribes to on
 * itself.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;
using WPFCommonControls;
using Direction = WPFCommonControls.Direction;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsEdge : EffectSettings
    {
        private EdgeType _type;
        private ObservableCollection<Direction> _directions = new ObservableCollection<Direction>();
        private double _size;
        private Direction _bevelDirection;
        private EffectSettingsBorder _border;
        private EffectSettingsShadow _shadow;

        /// <summary>
        /// Lists every EdgeType value except NoEdge, in enum order, for a picker. It is built once
        /// per instance.
        /// </summary>
        [XmlIgnore]
        public List<EdgeType> BindableEdgeTypeList { get; } =
            Enum.GetValues(typeof (EdgeType)).Cast<EdgeType>().Where(x => (x != EdgeType.NoEdge)).ToList();

        public EffectSettingsEdge()
        {
            // Starts as a torn edge of size 4, bevelled toward the bottom right, with a zero-width
            // black border and a zero-size shadow.
            _size = 4;
            _type = EdgeType.Torn;
            _bevelDirection = Direction.BottomRight;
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
            // Directions, Border and Shadow are replaced with their own copies so the clone does
            // not share them with the original. The clone's PropertyChanged handler is rebound
            // to the clone itself.
            var clone = (EffectSettingsEdge) MemberwiseClone();
            // Any subscription to the original's handler that was copied over would make a command
            // change on the clone update the original's Border and Shadow. Swapping in the clone's
            // own handler keeps those updates on the clone's objects.
            clone.PropertyChanged -= OnPropertyChanged;
            clone.PropertyChanged += clone.OnPropertyChanged;
            clone.Directions = new ObservableCollection<Direction>(Directions);
            // Assigning through the setters also hands the new copies the clone's current
            // KeepControlOpenCommand.
            clone.Border = (EffectSettingsBorder)Border.Clone();
            clone.Shadow = (EffectSettingsShadow)Shadow.Clone();
            return clone;
        }

        public double SizeMaximum
        {
            get
            {
                // Upper bound for Size: 7 for Torn, 9 for Wave, and 100 for every other type.
                switch (Type)
                {
                    case EdgeType.Torn:
                        return 7;
                    case EdgeType.Wave:
                        return 9;
                    default:
                        return 100;
                }
            }
        }

        public EdgeType Type
        {
            get { return _type; }
            set
            {
                // Re-selecting the same type returns early, so Size keeps whatever value the user
                // set.
                if (_type == value)
                {
                    return;
                }
                _type = value;

                // Writes the backing field directly, so the notice for Size goes out below rather
                // than from the setter. For example, switching to Fade sets the size to 80, while
                // a type with no case here keeps the previous size.
                switch (_type)
                {
                    case EdgeType.Torn:
                        _size = 4;
                        break;
                    case EdgeType.Wave:
                        _size = 8;
                        break;
                    case EdgeType.Saw:
                    case EdgeType.Sharktooth:
                        _size = 25;
                        break;
                    case EdgeType.Fade:
                        _size = 80;
                        break;
                    case EdgeType.Bevel:
                        _size = 20;
                        break;
                }

                // All three notices are sent after both fields are updated, so a listener reading
                // Size or SizeMaximum already sees the new type's values.
                OnPropertyChanged(nameof(Type));
                OnPropertyChanged(nameof(Size));
                OnPropertyChanged(nameof(SizeMaximum));
            }
        }

        public double Size
        {
            get { return _size; }
            set { SetProperty(ref _size, value); }
        }

        public ObservableCollection<Direction> Directions
        {
            get { return _directions; }
            set { SetProperty(ref _directions, value); }
        }

        public Direction BevelDirection
        {
            get { return _bevelDirection; }
            set { SetProperty(ref _bevelDirection, value); }
        }
        public EffectSettingsBorder Border
        {
            get { return _border; }
            set
            {
                // Only a newly assigned, non-null border receives the current command; assigning
                // null or the same object does nothing more.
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
                // Same rule as Border: only a newly assigned, non-null shadow receives the current
                // command.
                if (SetProperty(ref _shadow, value) && value != null)
                {
                    _shadow.KeepControlOpenCommand = KeepControlOpenCommand;
                }
            }
        }
    }
}
