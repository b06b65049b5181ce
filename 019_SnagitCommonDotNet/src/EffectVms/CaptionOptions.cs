/*
 * Holds the text, font and color settings for an image caption as a change-notifying view model.
 * Colors are stored as InteropColor values. TextColor and BackgroundColor also have WPF Color
 * views (BindableTextColor and BindableBackgroundColor), which convert on every get and set, so a
 * binding and code using the InteropColor properties always work on the same field. Setting either
 * InteropColor property also raises a change notice for its bindable twin. Clone makes a
 * field-by-field copy.
 */
using System.Drawing;
using System.Windows.Media;
using WPFCommonViewModel.Validation;
using Color = System.Windows.Media.Color;

namespace SnagitCommonDotNet.EffectVms
{
    public class CaptionOptions : WPFCommonViewModel.ViewModel.ViewModelBase 
    {
        private bool _hasBorder;
        /// <summary>
        /// Starting colors are given as red, green and blue channel values. For example, the text
        /// starts white (255, 255, 255).
        /// </summary>
        private InteropColor _borderColor = new InteropColor { Red = 255, Green = 0, Blue = 0 };
        private InteropColor _textColor = new InteropColor { Red = 255, Green = 255, Blue = 255 };
        private InteropColor _backgroundColor = new InteropColor { Red = 42, Green = 49, Blue = 55 };
        private InteropColor _shadowColor = new InteropColor { Red = 192, Green = 192, Blue = 192 };
        private InteropColor _outlineColor = new InteropColor { Red = 255, Green = 255, Blue = 255 };
        private int _fontHeight = 14;
        private int _fontWeight;
        private int _fontItalic;
        private int _fontUnderline;
        private int _fontPitchFamily = 34;
        /// <summary>
        /// Read from the system message-box font when the instance is created, so the default face
        /// follows the machine's settings.
        /// </summary>
        private string _fontFaceName = SystemFonts.MessageBoxFont.Name;
        private string _caption = "";

        public CaptionOptions Clone()
        {
            // This is a shallow copy. Any field that holds a reference points at the same object
            // in the original and in the clone.
            return (CaptionOptions)MemberwiseClone();
        }

        public bool HasBorder
        {
            get { return _hasBorder; }
            set { SetProperty(ref _hasBorder, value); }
        }

        public InteropColor BorderColor
        {
            get { return _borderColor; }
            set { SetProperty(ref _borderColor, value); }
        }

        public Color BindableTextColor
        {
            // Converted on each read, so it always reflects the current TextColor.
            get { return TextColor.ToColor(); }
            // Writes go through TextColor, which raises the notices for both properties.
            set { TextColor = new InteropColor(value); }
        }
        public Color BindableBackgroundColor
        {
            get { return BackgroundColor.ToColor(); }
            set { BackgroundColor = new InteropColor(value); }
        }

        public InteropColor TextColor
        {
            get { return _textColor; }
            set
            {
                // BindableTextColor is announced only when SetProperty reports a change, so
                // bindings to the WPF Color re-read it and unchanged writes stay quiet.
                if (SetProperty(ref _textColor, value))
                {
                    OnPropertyChanged(nameof(BindableTextColor));
                }
            }
        }
        public InteropColor BackgroundColor
        {
            get { return _backgroundColor; }
            set
            {
                // Same pairing as TextColor: a real change also refreshes bindings to
                // BindableBackgroundColor.
                if (SetProperty(ref _backgroundColor, value))
                {
                    OnPropertyChanged(nameof(BindableBackgroundColor));
                }
            }
        }
        public InteropColor ShadowColor
        {
            get { return _shadowColor; }
            set { SetProperty(ref _shadowColor, value); }
        }
        public InteropColor OutlineColor
        {
            get { return _outlineColor; }
            set { SetProperty(ref _outlineColor, value); }
        }

        public int FontHeight
        {
            get { return _fontHeight; }
            set { SetProperty(ref _fontHeight, value); }
        }
        public int FontWeight
        {
            get { return _fontWeight; }
            set { SetProperty(ref _fontWeight, value); }
        }
        public int FontItalic
        {
            get { return _fontItalic; }
            set { SetProperty(ref _fontItalic, value); }
        }
        public int FontUnderline
        {
            get { return _fontUnderline; }
            set { SetProperty(ref _fontUnderline, value); }
        }
        public int FontPitchFamily
        {
            get { return _fontPitchFamily; }
            set { SetProperty(ref _fontPitchFamily, value); }
        }
        public string FontFaceName
        {
            get { return _fontFaceName; }
            set { SetProperty(ref _fontFaceName, value); }
        }
        public string Caption
        {
            get { return _caption; }
            set { SetProperty(ref _caption, value); }
        }
    }
}
