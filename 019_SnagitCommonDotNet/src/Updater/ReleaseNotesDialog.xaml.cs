/*
 * Shows release notes in a dialog window whose embedded web view is restyled whenever its document
 * finishes loading or the application theme changes. The constructor subscribes to theme changes,
 * web view initialization and key presses. Once initialization completes, a DOM-loaded handler is
 * attached on the dispatcher, and both that handler and theme changes run
 * UpdateReleaseNotesStyles. Unloading the window disposes it, which detaches the subscriptions and
 * disposes the web view.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Microsoft.Web.WebView2.Core;
using SnagitCommonDotNet.Utilities;
using SnagitCommonDotNet.Web;
using static ObsaDex.DependencyInjection.Dependency;
using WPFCommonControls.Themes;
using Application = System.Windows.Application;

namespace SnagitCommonDotNet.Updater
{
   public partial class ReleaseNotesDialog : IDisposable
   {
      private bool _disposedValue;

      public ReleaseNotesDialog()
      {
         InitializeComponent();

         // Disposing on unload is what removes the handler from the application-wide theme
         // switcher; without it the singleton would keep a reference to this closed window and go
         // on restyling it.
         Unloaded += (s, a) => { Dispose(); };

         ApplicationThemeSwitcher.Instance.CurrentThemeChanged += Instance_CurrentThemeChanged;

         ReleaseNotesWebView.WebView.CoreWebView2InitializationCompleted += WebView_CoreWebView2InitializationCompleted;

         PreviewKeyDown += ReleaseNotesDialog_PreviewKeyDown;
      }

      private void ReleaseNotesDialog_PreviewKeyDown(object sender, KeyEventArgs e)
      {
         if (e.Key == Key.Escape)
         {
            Close();
         }
      }

      private void WebView_CoreWebView2InitializationCompleted(object sender, CoreWebView2InitializationCompletedEventArgs e)
      {
         try
         {
            // The web view may already be torn down when this event arrives, so a disposed control
            // or a missing core ends the method quietly.
            if (ReleaseNotesWebView?.WebView?.CoreWebView2 == null)
            {
               return;
            }
         }
         catch (ObjectDisposedException)
         {
            return;
         }

         // DOMContentLoaded can only be attached once CoreWebView2 exists, which is why it is
         // wired here rather than in the constructor.
         Dispatcher?.Invoke(() => { ReleaseNotesWebView.WebView.CoreWebView2.DOMContentLoaded += CoreWebView2_DOMContentLoaded; });
      }

      private void CoreWebView2_DOMContentLoaded(object sender, CoreWebView2DOMContentLoadedEventArgs e)
      {
         UpdateReleaseNotesStyles();
      }

      private void Instance_CurrentThemeChanged(object sender, EventArgs e)
      {
         UpdateReleaseNotesStyles();
      }

      private void UpdateReleaseNotesStyles()
      {
         var scriptToExecute = $"\r\n" +
                               $"            document.body.style.fontSize = '14px';\r\n" +
                               $"            document.body.style.margin = '0px 20px 20px 20px';\r\n         ";

         // The script task is not awaited, so the color and scrollbar scripts below are queued
         // straight after it without waiting for its result.
         ReleaseNotesWebView.WebView.ExecuteScriptAsync(scriptToExecute);
         ReleaseNotesWebView.ApplyCommonColorStyles();
         ReleaseNotesWebView.AddCommonScrollbar();
      }

      protected virtual void Dispose(bool disposing)
      {
         // The flag makes every call after the first do nothing, since both Unloaded and an
         // explicit Dispose can reach this method.
         if (!_disposedValue)
         {
            if (disposing && ReleaseNotesWebView != null && ReleaseNotesWebView.WebView != null)
            {
               ReleaseNotesWebView.WebView.CoreWebView2InitializationCompleted -= WebView_CoreWebView2InitializationCompleted;

               if (ReleaseNotesWebView.WebView.CoreWebView2 != null)
               {
                  ReleaseNotesWebView.WebView.CoreWebView2.DOMContentLoaded -= CoreWebView2_DOMContentLoaded;
               }

               ReleaseNotesWebView.Dispose();

               ApplicationThemeSwitcher.Instance.CurrentThemeChanged -= Instance_CurrentThemeChanged;
            }

            _disposedValue = true;
         }
      }

      public void Dispose()
      {
         Dispose(disposing: true);
         GC.SuppressFinalize(this);
      }
   }
}
