/*
 * Picks one of two double values from a bool, through the generic base converter.
 */
using WPFCommonControls.Converters;

namespace SnagitCommonDotNet.Converters;

public class BoolDoubleConverter : BoolToValueConverter<double>
{
}
