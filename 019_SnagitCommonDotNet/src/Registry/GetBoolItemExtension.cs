/*
 * XAML markup extension that supplies a bool, read through RegistryConfig.GetValue for the given
 * BoolItem and negated when Invert is set, each time the markup is evaluated.
 */
using System;
using System.Windows.Markup;

namespace SnagitCommonDotNet.Registry
{
    [MarkupExtensionReturnType(typeof(bool))]
    public sealed class GetBoolItemExtension : MarkupExtension
    {
        public BoolItem BoolItem { get; set; }
        public bool Invert { get; set; } = false;

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            var result = RegistryConfig.GetValue(BoolItem);
            return Invert ? !result : result;
        }
    }
}
