/*
 * Holds a shadow's size, color and direction, starting at 15, a default InteropColor, and bottom
 * right. Clone gives the copy a new InteropColor built from the red, green and blue of the
 * original's color, so a color set later on one shadow does not show in the other.
 */
using System;
using WPFCommonControls;
using Direction = WPFCommonControls.Direction;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsShadow : EffectSettings
    {
        private int _size = 15;
        private InteropColor _color = new InteropColor();
        private Direction _direction = Direction.BottomRight;

        public override EffectSettings Clone()
        {
            var clone = (EffectSettingsShadow)MemberwiseClone();
            clone.Color = new InteropColor(Color.Red, Color.Green, Color.Blue);
            return clone;
        }

        public int Size
        {
            get { return _size; }
            set { SetProperty(ref _size, value); }
        }
        public InteropColor Color
        {
            get { return _color; }
            set { SetProperty(ref _color, value); }
        }
        public Direction Direction
        {
            get { return _direction; }
            set { SetProperty(ref _direction, value); }
        }
    }

}
