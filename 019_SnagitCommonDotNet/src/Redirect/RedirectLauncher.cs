/*
 * Turns a redirect target name into an address with IRedirectUrl and opens it with Process.Start.
 * It answers false rather than throwing when no address is built or the start fails.
 * LaunchRedirect and LaunchHelpRedirect take exactly the same path.
 */
using System;
using System.Diagnostics;

namespace SnagitCommonDotNet.Redirect
{
    /// <summary>
    /// Opens redirect addresses built by <see cref="IRedirectUrl"/> in the user's browser.
    /// </summary>
    public class RedirectLauncher : IRedirect
    {
        private readonly IRedirectUrl _redirectUrl;

        public RedirectLauncher(IRedirectUrl redirectUrl)
        {
            _redirectUrl = redirectUrl;
        }

        public bool LaunchRedirect(string redirect)
        {
            return Launch(_redirectUrl.FromTarget(redirect));
        }

        public bool LaunchHelpRedirect(string redirect)
        {
            return Launch(_redirectUrl.FromTarget(redirect));
        }

        public bool LaunchRedirectWithParameter(string targetName, string parameterName, string parameterValue)
        {
            Uri uri = _redirectUrl.FromTarget(targetName);
            // A target with no address is rejected before anything is appended; the && keeps
            // AppendParameter from ever receiving null.
            return uri != null && Launch(_redirectUrl.AppendParameter(uri, parameterName, parameterValue));
        }

        public string ResolveRedirectToUrl(string redirect)
        {
            // An unknown target yields an empty string rather than null.
            return _redirectUrl.FromTarget(redirect)?.AbsoluteUri ?? string.Empty;
        }

        public string GetProductName()
        {
            return SnagitVersionConstants.ProductName;
        }

        private static bool Launch(Uri uri)
        {
            if (uri == null)
                return false;
            // Any exception from starting the address is swallowed and reported as false.
            try
            {
                Process.Start(uri.AbsoluteUri);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
