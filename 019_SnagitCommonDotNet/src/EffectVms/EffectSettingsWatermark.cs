/*
 * Holds the watermark effect's settings: the image path, offsets, scale, an emboss switch with its
 * direction and depth, overlay, smooth scaling and an optional transparent color. Each value is
 * stored in a backing field and set through SetProperty. The class is marked Serializable. Clone
 * makes a member-wise copy and then gives the copy a newly built TransparentColor.
 */
using System;
using System.Xml.Serialization;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.EffectVms;

[Serializable]
public class EffectSettingsWatermark : EffectSettings
{
    #region Member Variables

    /// <summary>
    /// Defaults to Images\Snagitwm.png in the folder of the executing assembly.
    /// </summary>
    private string _filePath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location), "Images", "Snagitwm.png");
    private double _horizontalOffset = 10;
    private double _verticalOffset = 10;
    private double _imageScale = 100;
    private bool _emboss = true;
    private WPFCommonControls.Direction _embossDirection = WPFCommonControls.Direction.Down;
    private double _embossDepth = 50;
    private bool _smoothScale = true;
    private bool _overlay = false;
    private bool _useTransparentColor = false;
    private InteropColor _transparentColor = new InteropColor();

    /// <summary>
    /// NonSerialized here and XmlIgnore on the property keep the command out of both binary and XML
    /// serialization.
    /// </summary>
    [NonSerialized]
    private RelayCommand<EffectSettingsWatermark> _selectWatermarkFileCommand;

    #endregion

    #region Properties

    /// <summary>
    /// MemberwiseClone copies every field, the command reference included. TransparentColor is then
    /// rebuilt from its red, green and blue components, so the clone receives a newly constructed
    /// color instead of the field copied from this instance.
    /// </summary>
    public override EffectSettings Clone()
    {
        EffectSettingsWatermark clone = (EffectSettingsWatermark)MemberwiseClone();
        clone.TransparentColor = new InteropColor(TransparentColor.Red, TransparentColor.Green, TransparentColor.Blue);
        return clone;
    }

    [XmlIgnore]
    public RelayCommand<EffectSettingsWatermark> SelectWatermarkFileCommand { get=>_selectWatermarkFileCommand;
        set=>SetProperty(ref _selectWatermarkFileCommand, value); }

    public string FilePath { get => _filePath;
        set => SetProperty(ref _filePath, value);
    }

    public double HorizontalOffset { get => _horizontalOffset;
        set => SetProperty(ref _horizontalOffset, value);
    }

    public double VerticalOffset { get => _verticalOffset;
        set => SetProperty(ref _verticalOffset, value);
    }

    public double ImageScale { get => _imageScale;
        set => SetProperty(ref _imageScale, value);
    }

    public bool Emboss { get => _emboss;
        set => SetProperty(ref _emboss, value);
    }

    public WPFCommonControls.Direction EmbossDirection { get => _embossDirection;
        set => SetProperty(ref _embossDirection, value);
    }

    public double EmbossDepth { get => _embossDepth;
        set => SetProperty(ref _embossDepth, value);
    }

    public bool Overlay { get => _overlay;
        set => SetProperty(ref _overlay, value);
    }

    public bool SmoothScale { get => _smoothScale;
        set => SetProperty(ref _smoothScale, value);
    }

    public bool UseTransparentColor
    {
        get => _useTransparentColor;
        set => SetProperty(ref _useTransparentColor, value);
    }

    public InteropColor TransparentColor
    {
        get => _transparentColor;
        set => SetProperty(ref _transparentColor, value);
    }
        

    #endregion
}
