using System;
using System.Windows.Input;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.EffectVms
{
    /// <summary>
    /// Base of the effect settings. Clone copies the value fields; settings that hold objects
    /// override it to copy those too. KeepControlOpenCommand is what the editor's effect controls
    /// run to stay open while a setting changes.
    /// </summary>
    [Serializable]
    public abstract class EffectSettings : ViewModelBase
    {
        [NonSerialized]
        private ICommand _keepControlOpenCommand;

        public virtual EffectSettings Clone()
        {
            return (EffectSettings)MemberwiseClone();
        }

        [System.Xml.Serialization.XmlIgnore]
        public ICommand KeepControlOpenCommand
        {
            get { return _keepControlOpenCommand; }
            set { SetProperty(ref _keepControlOpenCommand, value); }
        }
    }

    /// <summary>
    /// The border drawn with an edge or perspective effect.
    /// </summary>
    [Serializable]
    public class EffectSettingsBorder : EffectSettings
    {
        private int _width;
        private InteropColor _mainColor = new InteropColor();

        public override EffectSettings Clone()
        {
            // The colour is rebuilt so the clone does not share the original's colour object.
            var clone = (EffectSettingsBorder)MemberwiseClone();
            clone.MainColor = new InteropColor(MainColor.Red, MainColor.Green, MainColor.Blue);
            return clone;
        }

        public int Width
        {
            get { return _width; }
            set { SetProperty(ref _width, value); }
        }

        public InteropColor MainColor
        {
            get { return _mainColor; }
            set { SetProperty(ref _mainColor, value); }
        }
    }

    public enum EdgeType
    {
        NoEdge,
        Torn,
        Wave,
        Saw,
        Sharktooth,
        Fade,
        Bevel
    }

    public enum FilterType
    {
        Grayscale,
        Soften,
        Sharpen,
        Opacity,
        Monochrome
    }

    public enum PerspectiveType
    {
        Perspective,
        Shear
    }

    public enum ScaleType
    {
        Percentage,
        Size
    }

    public enum TimeStampOrder
    {
        DateThenTime,
        TimeThenDate
    }

    public enum ColorReplacementMode
    {
        Exact,
        Tolerance
    }
}
