/*
 * XAML markup extension that yields a command; each time it runs, it resolves IRedirect and asks
 * it to launch the help redirect for Target as it stands at that moment.
 */
using System;
using System.Windows.Markup;
using SnagitCommonDotNet.Registry;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonViewModel.Command;

namespace SnagitCommonDotNet.Redirect
{
    [MarkupExtensionReturnType(typeof(RelayCommand))]
    public class HelpRedirectExtension : MarkupExtension
    {
        public string Target { get; set; }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new RelayCommand(() =>
            {
                DependencyContainer.Resolve<IRedirect>()?.LaunchHelpRedirect(Target);
            });
        }
    }
}
