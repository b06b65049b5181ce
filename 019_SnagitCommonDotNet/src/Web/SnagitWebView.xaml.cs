/*
 * Wraps a WebView2 browser in a user control that shows a loading view, the page, or a
 * no-connection view depending on navigation results. Setting Source or DefaultBackgroundColor
 * triggers InitializeWebView, which creates an environment with a cache under the user settings
 * folder, maps a virtual host to the assembly folder and navigates. Two flags keep it from
 * overlapping or repeating after success. When the core is ready, menus, dialogs and dev tools are
 * disabled, an injected script reports mouse enter and leave as web messages, and new-window
 * requests go to the system browser.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.Wpf;
using SnagitCommonDotNet.Utilities;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Web
{
   /// <summary>
   /// Interaction logic for SnagitWebView.xaml
   /// </summary>
   public partial class SnagitWebView : UserControl, IDisposable
   {
      /// <summary>
      /// Static, so the cache path is resolved once for the type on first use; ISnagitPaths must be
      /// resolvable by then or the type initializer throws.
      /// </summary>
      private static readonly string WebView2Cache = Path.Combine(DependencyContainer.Resolve<ISnagitPaths>().UserSettingsDirectory, "WebView2Cache");
      /// <summary>
      /// Origin of the virtual host that InitializeWebView maps to the assembly folder; sources
      /// under it count as local and get no open-in-browser option.
      /// </summary>
      public const string LOCAL_FILES = "http://LocalFiles";
      public static readonly DependencyProperty ShowOpenInBrowserProperty = DependencyProperty.Register("ShowOpenInBrowser", typeof(bool), typeof(SnagitWebView), new UIPropertyMetadata(false));
      /// <summary>
      /// Changing Source only starts initialization; once initialization has succeeded,
      /// InitializeWebView returns early, so this callback no longer navigates.
      /// </summary>
      public static readonly DependencyProperty SourceProperty = DependencyProperty.Register("Source", typeof(Uri), typeof(SnagitWebView), new PropertyMetadata( OnSourcePropertyChanged) );
      /// <summary>
      /// Also starts initialization; the colour itself is copied to the browser only at the end of
      /// a successful InitializeWebView.
      /// </summary>
      public static readonly DependencyProperty DefaultBackgroundColorProperty = DependencyProperty.Register("DefaultBackgroundColor",
                                                                                                             typeof(Color),
                                                                                                             typeof(SnagitWebView),
                                                                                                             new PropertyMetadata(OnDefaultBackgroundColorPropertyChanged));

      public static readonly DependencyProperty LoadingTemplateProperty = DependencyProperty.Register(nameof(LoadingTemplate), typeof(ControlTemplate), typeof(SnagitWebView));

      public static readonly DependencyProperty NoConnectionTemplateProperty = DependencyProperty.Register(nameof(NoConnectionTemplate),
         typeof(ControlTemplate),
         typeof(SnagitWebView));

      /// <summary>
      /// Names posted back as strings by the injected page script; WebView_WebMessageReceived
      /// parses them with Enum.TryParse, so the names on both sides must match exactly.
      /// </summary>
      private enum JsMouseEvents { MouseEnter, MouseLeave }

      /// <summary>
      /// Set only after navigation has been started; while false, RetryButton_Click restarts
      /// initialization instead of reloading.
      /// </summary>
      private bool _webViewInitialized;
      /// <summary>
      /// True across the awaits in InitializeWebView, so a second trigger, such as both Source and
      /// DefaultBackgroundColor being set in markup, does not start a parallel run.
      /// </summary>
      private bool _webViewInitializing;

      public bool ShowOpenInBrowser
      {
         [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "WPF pattern for property")]
         get => (bool)GetValue(ShowOpenInBrowserProperty);
         [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "bool", Justification = "WPF pattern for property")]
         set => SetValue(ShowOpenInBrowserProperty, value);
      }

      public Uri Source
      {
         get => (Uri)GetValue(SourceProperty);
         set => SetValue(SourceProperty, value);
      }

      private static void OnSourcePropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
         ((SnagitWebView)sender).InitializeWebView();
      }

      public Color DefaultBackgroundColor
      {
         get => (Color)GetValue(DefaultBackgroundColorProperty);
         set => SetValue(DefaultBackgroundColorProperty, value);
      }

      private static void OnDefaultBackgroundColorPropertyChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
      {
         ((SnagitWebView)sender).InitializeWebView();
      }

      public ControlTemplate LoadingTemplate
      {
         get => (ControlTemplate)GetValue(LoadingTemplateProperty);
         set => SetValue(LoadingTemplateProperty, value);
      }

      public ControlTemplate NoConnectionTemplate
      {
         get => (ControlTemplate)GetValue(NoConnectionTemplateProperty);
         set => SetValue(NoConnectionTemplateProperty, value);
      }

      public SnagitWebView()
      {
         InitializeComponent();
         // Unloading detaches the browser handlers and disposes the browser control.
         Unloaded += (_, __) => { Dispose(); };
         WebView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;
         WebView.NavigationStarting += WebView_NavigationStarting;
         WebView.NavigationCompleted += WebView_NavigationCompleted;
      }

      private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
      {
         // The completion event is marshalled onto the UI thread before any core settings are
         // touched.
         Dispatcher?.Invoke(WebView_CoreWebView2InitializationCompleted);
      }

      private async void WebView_CoreWebView2InitializationCompleted()
      {
         try
         {
            // The control may be gone or the core not created, in which case setup is skipped.
            if (WebView?.CoreWebView2 == null || WebView?.CoreWebView2?.Settings == null)
            {
               return;
            }

            WebView.CoreWebView2.Settings.AreDefaultContextMenusEnabled = false;
            WebView.CoreWebView2.Settings.AreDefaultScriptDialogsEnabled = false;
            WebView.CoreWebView2.Settings.AreDevToolsEnabled = false;
            WebView.WebMessageReceived += WebView_WebMessageReceived;
            // Registered to run in every new document, so each page loaded later posts MouseEnter
            // or MouseLeave when the document raises those events.
            var javaScriptMouseEvents = "document.addEventListener('mouseenter', function (event)\r\n" +
                                        "                              {\r\n" +
                                        $"                                 window.chrome.webview.postMessage('{JsMouseEvents.MouseEnter.ToString()}');\r\n" +
                                        "                              });\r\n" +
                                        "                              document.addEventListener('mouseleave', function (event)\r\n" +
                                        "                              {\r\n" +
                                        $"                                 window.chrome.webview.postMessage('{JsMouseEvents.MouseLeave.ToString()}');\r\n" +
                                        "                              });";

            await WebView.CoreWebView2.AddScriptToExecuteOnDocumentCreatedAsync(javaScriptMouseEvents);
            await WebView.EnsureCoreWebView2Async();
            WebView.CoreWebView2.NewWindowRequested += CoreWebView2_NewWindowRequested;
         }
         catch
         {
         }
      }

      public event EventHandler<System.Windows.Input.MouseEventArgs> MouseEnterWebContent;
      public event EventHandler<System.Windows.Input.MouseEventArgs> MouseLeaveWebContent;

      private void WebView_WebMessageReceived(object sender, CoreWebView2WebMessageReceivedEventArgs e)
      {
         // TryGetWebMessageAsString throws ArgumentException when the posted message is not a
         // string, such as a JSON object; such messages are ignored.
         var message = string.Empty;
         try
         {
            message = e.TryGetWebMessageAsString();
         }
         catch (ArgumentException)
         {
            return;
         }

         // Enum.TryParse is case-sensitive here, so only the exact names MouseEnter and MouseLeave
         // are raised; any other string is dropped.
         if (!Enum.TryParse(message, out JsMouseEvents mouseEvent))
         {
            return;
         }
         switch (mouseEvent)
         {
            case JsMouseEvents.MouseEnter:
               // The page supplies no WPF mouse data, so subscribers receive null event args.
               MouseEnterWebContent?.Invoke(this, null);
               break;
            case JsMouseEvents.MouseLeave:
               MouseLeaveWebContent?.Invoke(this, null);
               break;
         }
      }

      public event EventHandler<CoreWebView2NavigationStartingEventArgs> NavigationStarting;

      private void WebView_NavigationStarting(object sender, CoreWebView2NavigationStartingEventArgs e)
      {
         // Every navigation start shows the loading view and hides the page and the error view
         // until NavigationCompleted chooses between them.
         LoadingView.Visibility = Visibility.Visible;
         WebView.Visibility = Visibility.Collapsed;
         NoConnectionView.Visibility = Visibility.Collapsed;

         NavigationStarting?.Invoke(sender, e);
      }

      private void WebView_NavigationCompleted(object sender, CoreWebView2NavigationCompletedEventArgs e)
      {
         // A cancelled navigation is handled like success, so only other failures reach
         // ShowNoConnectionView.
         if (e.IsSuccess || e.WebErrorStatus == CoreWebView2WebErrorStatus.OperationCanceled)
         {
            LoadingView.Visibility = Visibility.Collapsed;
            WebView.Visibility = Visibility.Visible;
            NoConnectionView.Visibility = Visibility.Collapsed;
            try
            {
               // Focus moves into the page once it is visible; an ArgumentException from this call
               // is ignored.
               Dispatcher.Invoke(WebView.Focus);
            }
            catch (ArgumentException)
            {
            }
         }
         else
         {
            ShowNoConnectionView();
         }
      }

      private void ShowNoConnectionView()
      {
         if (Source != null)
         {
            ShowOpenInBrowser = !Source.AbsoluteUri.StartsWith(LOCAL_FILES, StringComparison.OrdinalIgnoreCase);
         }

         LoadingView.Visibility = Visibility.Collapsed;
         WebView.Visibility = Visibility.Collapsed;
         NoConnectionView.Visibility = Visibility.Visible;
      }

      private void RetryButton_Click(object sender, RoutedEventArgs e)
      {
         // If no initialization has succeeded yet, Retry starts it again; otherwise the current
         // page is reloaded.
         if (!_webViewInitialized)
         {
            InitializeWebView();
            return;
         }

         WebView.Reload();
      }

      private void OpenInBrowser_Click(object sender, RoutedEventArgs e)
      {
         try
         {
            if (!Source.AbsoluteUri.StartsWith(LOCAL_FILES))
            {
               System.Diagnostics.Process.Start(Source.AbsoluteUri);
            }
         }
         catch
         {
         }
      }

      private void CoreWebView2_NewWindowRequested(object sender, CoreWebView2NewWindowRequestedEventArgs e)
      {
         //Open the webpage with the OS's default browser instead of letting the webpage spawn a new window with its own webview.
         //If that fails, let the webpage handle it.
         try
         {
            // Only absolute http and https targets go to the system browser; other schemes or
            // unparsable URIs fall back to the web view's own handling.
            if (Uri.TryCreate(e.Uri, UriKind.Absolute, out var uri) &&
                (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
            {
               System.Diagnostics.Process.Start(uri.AbsoluteUri);
               e.Handled = true;
            }
            else
            {
               e.Handled = false;
            }
         }
         catch
         {
            e.Handled = false;
         }
      }

      public event EventHandler<EventArgs> OnWebView2InitializationError;
      public event EventHandler<EventArgs> OnEnsureCoreWebView2Failed;

      [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "descriptor")]
      private async void InitializeWebView()
      {
         // Returns early without a control or Source, after a successful run, or while a run is
         // still awaiting.
         if (WebView == null || Source == null || _webViewInitialized || _webViewInitializing)
         {
            return;
         }

         // The folder of the executing assembly becomes the content of the LocalFiles virtual
         // host, so pages under LOCAL_FILES can load files shipped beside it.
         var execPath = Assembly.GetExecutingAssembly().Location;
         var localFilesPath = Path.GetDirectoryName(execPath);
         _webViewInitializing = true;

         try
         {
            // The string is passed as additional browser arguments to the environment.
            var options = new CoreWebView2EnvironmentOptions("--disable-features=msSmartScreenProtection");
            // A null browser folder lets WebView2 use an installed runtime; the user data folder
            // is the shared cache path.
            var env = await CoreWebView2Environment.CreateAsync(null, WebView2Cache, options);
            if (env == null)
            {
               // The finally block still clears _webViewInitializing, and _webViewInitialized
               // stays false, so a later trigger or Retry can start over.
               return;
            }

            try
            {
               await WebView.EnsureCoreWebView2Async(env);
            }
            catch (InvalidOperationException)
            {
               // If EnsureCoreWebView2Async has to be called after the window is opened,
               // it will throw an InvalidOperationException saying that the window hasn't been opened yet
               // In that case, just call it after the window is finished loading
               var source = PresentationSource.FromVisual(this);
               // Initialization is deferred to the first ContentRendered of the hosting source.
               // OnContentRendered then calls InitializeWebView again, which passes the guard
               // because finally has already cleared _webViewInitializing.
               if (source != null)
               {
                  source.ContentRendered += OnContentRendered;
                  return;
               }
               // With no presentation source there is nothing to wait for, so the failure is
               // reported with a null sender.
               Dispatcher?.Invoke(() => OnEnsureCoreWebView2Failed?.Invoke(null, EventArgs.Empty));
               return;
            }
            catch (Exception)
            {
               Dispatcher?.Invoke(() => OnEnsureCoreWebView2Failed?.Invoke(null, EventArgs.Empty));
               return;
            }

            // Requests to the LocalFiles host are served from the assembly folder, with access
            // allowed.
            WebView?.CoreWebView2?.SetVirtualHostNameToFolderMapping("LocalFiles", localFilesPath, CoreWebView2HostResourceAccessKind.Allow);
            // Navigate raises NavigationStarting, which switches to the loading view until
            // NavigationCompleted.
            WebView?.CoreWebView2?.Navigate(Source.AbsoluteUri);
            // The background colour is taken from the dependency property at this point.
            WebView.DefaultBackgroundColor = DefaultBackgroundColor;
            _webViewInitialized = true;
         }
         catch (Exception)
         {
            // Other failures are reported, and the no-connection view is shown on the UI thread;
            // _webViewInitialized stays false, so Retry starts over.
            Dispatcher?.Invoke(() =>
                               {
                                  OnWebView2InitializationError?.Invoke(null, EventArgs.Empty);
                                  ShowNoConnectionView();
                               });
         }
         finally
         {
            // Runs on every exit, including the early returns above, so a later call is never
            // blocked.
            _webViewInitializing = false;
         }
      }

      private void OnContentRendered(object sender, EventArgs e)
      {
         ((PresentationSource)sender).ContentRendered -= OnContentRendered;
         InitializeWebView();
      }

      public void ApplyCommonColorStyles()
      {
         // Theme brushes override these fallbacks; the alpha pair of Color.ToString's #AARRGGBB is
         // dropped because the page receives a plain #RRGGBB CSS colour.
         var textColor = "#46545C";
         if (TryFindResource("TextBrush") is System.Windows.Media.SolidColorBrush textBrush)
         {
            textColor = textBrush.Color.ToString().Remove(1, 2); //#FF46545C -> #46545C
         }

         var backgroundColor = "#F7FAFC";
         if (TryFindResource("ControlBrush") is System.Windows.Media.SolidColorBrush controlBrush)
         {
            backgroundColor = controlBrush.Color.ToString().Remove(1, 2);
         }

         var scriptToExecute = "\r\n" +
                               $"            document.body.style.backgroundColor = '{backgroundColor}';\r\n" +
                               $"            document.body.style.color = '{textColor}';\r\n         ";

         // The styles go onto the current document's body, so they must be applied again after a
         // new document loads or the theme changes, as ReleaseNotesDialog does.
         WebView?.ExecuteScriptAsync(scriptToExecute);
      }

      public void AddCommonScrollbar()
      {
         var textColor = "#46545C";
         var textBrush = TryFindResource("TextBrush") as System.Windows.Media.SolidColorBrush;
         var semiTransparentControlBrush = TryFindResource("SemiTransparentControlBrush") as System.Windows.Media.SolidColorBrush;
         if (textBrush != null)
         {
            textColor = textBrush.Color.ToString().Remove(1, 2); //#FF46545C -> #46545C
            // The opacity becomes a trailing hex alpha for an #RRGGBBAA CSS colour: opacity 0.5
            // gives 127.5, which Math.Round takes to 128, appended as 80 to give #46545C80.
            textColor += ((int)Math.Round(semiTransparentControlBrush.Opacity * 255)).ToString("X");
         }

         // Each call appends a new style element to head; with equal selectors, the rules added
         // last take effect.
         var scriptToExecute = "\r\n" +
                               "            // scrollbar styles \r\n" +
                               "            var styleElement = document.createElement('style');\r\n" +
                               "            styleElement.appendChild(document.createTextNode('::-webkit-scrollbar { width: 8px; }'));\r\n" +
                               $"            styleElement.appendChild(document.createTextNode('::-webkit-scrollbar-thumb {{ background-color: {textColor}; border: 2px rgba(0, 0, 0, 0) solid; background-clip: padding-box; }}'));\r\n" +
                               "            styleElement.appendChild(document.createTextNode('::-webkit-scrollbar-track { background-color: transparent; }'));\r\n" +
                               "            document.getElementsByTagName('head')[0].appendChild(styleElement);\r\n         ";
         WebView?.ExecuteScriptAsync(scriptToExecute);
      }

      public void Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      /// <summary>
      /// Detaches the three handlers hooked in the constructor before disposing the browser
      /// control.
      /// </summary>
      protected virtual void Dispose(bool disposing)
      {
         if (disposing)
         {
            WebView.CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;
            WebView.NavigationStarting -= WebView_NavigationStarting;
            WebView.NavigationCompleted -= WebView_NavigationCompleted;
            WebView?.Dispose();
         }
      }
   }


   public static class WebViewUtil
   {
      /// <summary>
      ///    Checks to see if the WebView2 runtime is installed on the machine.
      /// </summary>
      public static bool IsWebView2RuntimeInstalled()
      {
         // GetAvailableBrowserVersionString throws WebView2RuntimeNotFoundException when no
         // runtime is found, which maps to false; any other exception reaches the caller.
         try
         {
            CoreWebView2Environment.GetAvailableBrowserVersionString();
            return true;
         }
         catch (WebView2RuntimeNotFoundException)
         {
            return false;
         }
      }
   }
}
