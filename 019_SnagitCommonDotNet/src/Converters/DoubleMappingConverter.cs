/*
 * Maps a number linearly from an input range onto an output range. When both intermediate values
 * are set, the mapping becomes two linear segments joined at the intermediate point. ConvertBack
 * inverts only the single end-to-end line.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace SnagitCommonDotNet.Converters;

public class DoubleMappingConverter : IValueConverter
{
    public DoubleMappingConverter()
    {
        InputMax = OutputMax = 1;
        InputMin = OutputMin = 0;
    }

    public double InputMin { get; set; }

    public double InputMax { get; set; }

    public double? InputIntermediate { get; set; }

    public double OutputMin { get; set; }

    public double OutputMax { get; set; }

    public double? OutputIntermediate { get; set; }

    public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null || !double.TryParse(value.ToString(), out var input))
        {
            // Null or non-numeric input passes through unchanged.
            return value;
        }

        var inputMin = InputMin;
        var inputMax = InputMax;
        var outputMin = OutputMin;
        var outputMax = OutputMax;

        // Inputs below InputIntermediate use the lower segment and all others the upper one. With
        // inputs 0..1, outputs 0..100 and an intermediate pair of 0.5 and 20, an input of 0.25
        // gives 10 and an input of 0.75 gives 60.
        if (InputIntermediate.HasValue && OutputIntermediate.HasValue)
        {
            if (input < InputIntermediate.Value)
            {
                inputMax = InputIntermediate.Value;
                outputMax = OutputIntermediate.Value;
            }
            else
            {
                inputMin = InputIntermediate.Value;
                outputMin = OutputIntermediate.Value;
            }
        }

        // Nothing is clamped, so inputs outside the range extrapolate along the chosen segment.
        var fraction = (input - inputMin) / (inputMax - inputMin);
        return outputMin + fraction * (outputMax - outputMin);
    }

    public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
    {
        if (value == null || !double.TryParse(value.ToString(), out var output))
        {
            return value;
        }

        var fraction = (output - OutputMin) / (OutputMax - OutputMin);
        return InputMin + fraction * (InputMax - InputMin);
    }
}
