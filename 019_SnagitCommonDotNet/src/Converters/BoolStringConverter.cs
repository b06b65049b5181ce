/*
 * Maps a bool to one of two strings, which default to the texts True and False.
 */
using WPFCommonControls.Converters;

namespace SnagitCommonDotNet.Converters;

public class BoolStringConverter : BoolToValueConverter<string>
{
    public BoolStringConverter()
    {
        TrueValue = "True";
        FalseValue = "False";
    }
}
