/*
 * Same pattern as HelpRedirectExtension but calls LaunchRedirect; the command reads Target when
 * executed and resolves IRedirect on every run.
 */
using System;
using System.Windows.Markup;
using WPFCommonViewModel.Command;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Redirect
{
    [MarkupExtensionReturnType(typeof(RelayCommand))]
    public class RedirectExtension : MarkupExtension
    {
        public string Target { get; set; }

        public RedirectExtension()
        {

        }

        /// <summary>
        /// Lets XAML pass the target as a positional argument instead of setting Target by name.
        /// </summary>
        public RedirectExtension(string target)
        {
            Target = target;
        }

        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return new RelayCommand(() =>
            {
                DependencyContainer.Resolve<IRedirect>()?.LaunchRedirect(Target);
            });
        }
    }
}
