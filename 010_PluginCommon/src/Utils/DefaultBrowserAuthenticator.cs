using System;
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;

namespace PluginCommon.Utils
{
    /// <summary>
    /// Signs in through the default browser: listens on a local port that is the OAuth redirect,
    /// opens the sign-in page and waits for the redirect. AuthParams is the redirect's request
    /// target ("/?code=...&..."); the browser gets the success or the error page.
    /// </summary>
    public sealed class DefaultBrowserAuthenticator : IDisposable
    {
        private readonly string _codeKey;
        private readonly string _successHtml;
        private readonly string _errorHtml;
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _redirectUrl;

        public DefaultBrowserAuthenticator(string codeKey, string successHtml, string errorHtml)
        {
            _codeKey = codeKey;
            _successHtml = successHtml;
            _errorHtml = errorHtml;

            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _redirectUrl = "http://localhost:" + port + "/";
            _listener.Prefixes.Add(_redirectUrl);
        }

        public bool SignInSuccess { get; private set; }

        public string AuthParams { get; private set; }

        public string GetRedirectUrl()
        {
            return _redirectUrl;
        }

        /// <summary>
        /// Opens the browser at authUrl; the returned thread ends once the redirect has come in or
        /// the sign-in was cancelled.
        /// </summary>
        public Thread SignIn(Uri authUrl)
        {
            _listener.Start();
            var thread = new Thread(WaitForRedirect) { IsBackground = true };
            thread.Start();
            Process.Start(new ProcessStartInfo(authUrl.AbsoluteUri) { UseShellExecute = true });
            return thread;
        }

        public void CancelSignIn()
        {
            if (_listener.IsListening)
            {
                _listener.Stop();
            }
        }

        private void WaitForRedirect()
        {
            try
            {
                var context = _listener.GetContext();
                AuthParams = context.Request.RawUrl;
                SignInSuccess = !string.IsNullOrEmpty(HttpUtility.ParseQueryString(AuthParams)[_codeKey]);
                var page = Encoding.UTF8.GetBytes(SignInSuccess ? _successHtml : _errorHtml);
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = page.Length;
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.OutputStream.Close();
            }
            catch (Exception)
            {
                SignInSuccess = false;
            }
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
