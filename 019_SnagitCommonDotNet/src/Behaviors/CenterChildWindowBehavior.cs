/*
 * Chooses where a dialog first appears, based on the parent window resolved from the dependency
 * container. A visible, non-maximized parent centres the dialog on its owner. A maximized or
 * hidden parent centres it on the screen. If the resolved parent is null, the window's startup
 * location is left as it was.
 */
using System.Windows;
using Microsoft.Xaml.Behaviors;
using SnagitCommonDotNet.Utilities;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Behaviors {
    public sealed class CenterChildWindowBehavior : Behavior<Window> {
        /// <summary>
        /// Resolved once, when the behavior is constructed.
        /// </summary>
        private readonly IParentWindowWrapper _parentWindow = Dependency.DependencyContainer.Resolve<IParentWindowWrapper>();

        protected override void OnAttached() {
            if (_parentWindow != null) {
                if (_parentWindow.IsVisible) {
                    AssociatedObject.WindowStartupLocation = _parentWindow.IsMaximized
                        ? WindowStartupLocation.CenterScreen
                        : WindowStartupLocation.CenterOwner;
                }
                else {
                    AssociatedObject.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                }
            }
        }
    }
}
