using System;
using System.Windows;
using ObsaDex.DependencyInjection;
using Microsoft.Web.WebView2.Core;
using SnagitCommonDotNet.Web;

namespace SnagitCommonDotNet
{
    public class SnagitWebViewBrowserRedirectBehavior : Microsoft.Xaml.Behaviors.Behavior<SnagitWebView>
    {
        /// <summary>
        /// A change to the path navigates only once the web view has loaded; before that the Loaded
        /// handler sets the source.
        /// </summary>
        public static readonly DependencyProperty DocumentPathProperty =
            DependencyProperty.Register("DocumentPath", typeof(string), typeof(SnagitWebViewBrowserRedirectBehavior), new PropertyMetadata(null, OnDocumentPathChanged));

        /// <summary>
        /// Gets or sets the DocumentPath dependency property.
        /// Represents the path to the document that the WebView should navigate to.
        /// </summary>
        public string DocumentPath
        {
            get { return (string)GetValue(DocumentPathProperty); }
            set { SetValue(DocumentPathProperty, value); }
        }

        public static readonly DependencyProperty LearnMoreCommandProperty = DependencyProperty.Register
            (
            "LearnMoreCommand",
            typeof(System.Windows.Input.ICommand),
            typeof(SnagitWebViewBrowserRedirectBehavior));

        private static readonly string SolvofenRedirectScheme = "tscredirect";

        protected override void OnAttached()
        {
            this.AssociatedObject.NavigationStarting += AssociatedObjectNavigationStarted;
            // Loaded is unsubscribed in OnDetaching, like NavigationStarting.
            this.AssociatedObject.Loaded += AssociatedObjectLoaded;
        }

        protected override void OnDetaching()
        {
            this.AssociatedObject.NavigationStarting -= AssociatedObjectNavigationStarted;
            this.AssociatedObject.Loaded -= AssociatedObjectLoaded;
        }

        private void AssociatedObjectLoaded(object sender, RoutedEventArgs e)
        {
            // DocumentPathProperty callback is called before AssociatedObject is ready, so we need to set the source here as well.
            if (!string.IsNullOrEmpty(DocumentPath))
            {
                // The document path is appended to the local file prefix as a plain string before
                // being parsed as a URI.
                AssociatedObject.Source = new Uri(BrowserHelpers.LocalFilePrefix + DocumentPath);
            }
        }

        private static void OnDocumentPathChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            ((SnagitWebViewBrowserRedirectBehavior)sender).OnDocumentPathChanged();
        }

        private void OnDocumentPathChanged()
        {
            if (AssociatedObject != null && AssociatedObject.IsLoaded)
            {
                AssociatedObject.Source = new Uri(BrowserHelpers.LocalFilePrefix + DocumentPath);
            }
        }

        /// <summary>
        /// Gets or sets the ICommand to be executed when the "tscredirect:learn-more" navigation is intercepted.
        /// </summary>
        public System.Windows.Input.ICommand? LearnMoreCommand
        {
            get { return (System.Windows.Input.ICommand)GetValue(LearnMoreCommandProperty); }
            set { SetValue(LearnMoreCommandProperty, value); }
        }

        private void AssociatedObjectNavigationStarted(object sender, CoreWebView2NavigationStartingEventArgs e)
        {
            // Throws UriFormatException if the navigation address is not an absolute URI.
            var uri = new Uri(e.Uri);

            // Any navigation using the redirect scheme is cancelled in the view, whatever its
            // host.
            if (uri.Scheme == SolvofenRedirectScheme)
            {
                e.Cancel = true; // We handle this navigation ourselves.
                // The command runs before the help redirect and is skipped when unbound; it gets
                // no parameter.
                LearnMoreCommand?.Execute(null);

                var redirect = Dependency.DependencyContainer.Resolve<SnagitCommonDotNet.Redirect.IRedirect>();
                redirect?.LaunchHelpRedirect(uri.Host);
            }
        }
    }
}
