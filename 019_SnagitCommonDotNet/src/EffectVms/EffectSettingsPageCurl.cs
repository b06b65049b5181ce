/*
 * Holds the size and corner direction of a page curl effect, starting at 35 toward the bottom
 * right. Each property raises a change notice when set.
 */
using System;
using System.Xml.Serialization;
using WPFCommonControls;
using Direction = WPFCommonControls.Direction;

namespace SnagitCommonDotNet.EffectVms
{
    [Serializable]
    public class EffectSettingsPageCurl : EffectSettings
    {
        private int _size = 35;
        private Direction _direction = Direction.BottomRight;

        public int Size
        {
            get { return _size; }
            set { SetProperty(ref _size, value); }
        }

        public Direction Direction
        {
            get { return _direction; }
            set { SetProperty(ref _direction, value); }
        }
    }
}
