using System;

namespace SnagitCommonDotNet.Redirect
{

    /// <Summary>
    /// Redirection implementation interface.
    /// Creates a reasonable interface to the platform-specific redirection functionality.
    /// </Summary>
    public interface IRedirect
    {
        /// <Summary>
        /// Launches the redirect host by name (or empty for the default)
        /// </Summary>
        /// <param name= "redirect" >Name of the host to launch</param >
        /// <returns > True - on success, False[otherwise]</returns >
        bool LaunchRedirect(string redirect);

        /// <Summary>
        /// Launches the help redirect host by name (or empty for the default)
        /// </Summary>
        /// <param name= "redirect" >Name of the host to launch</param >
        /// <returns > True - on success, False[otherwise]</returns >
        bool LaunchHelpRedirect(string redirect);

        /// <Summary>
        /// Launches the redirect host by name with the parameter merged
        /// </Summary>
        /// <param name= "targetName" >Name of the host to launch</param >
        /// <param name= "parameterName" >Name of the parameter to merge</param >
        /// <param name= "parameterValue" >Value of the parameter to merge</param >
        /// <returns > True - on success, False[otherwise]</returns >
        bool LaunchRedirectWithParameter(string targetName,
            string parameterName, string parameterValue);

        /// <Summary>
        /// Resolve the redirect host by name (or empty for the default)
        /// </Summary>
        /// <param name= "redirect" >Name of the host to resolve</param >
        /// <returns > URL on success, Empty on failure</returns >
        string ResolveRedirectToUrl(string redirect);

        /// <summary>
        /// Gives the product name used to build redirect addresses.
        /// </summary>
        string GetProductName();
    }

    /// <summary>
    /// Builds redirect addresses from a target name.
    /// </summary>
    public interface IRedirectUrl
    {
        Uri FromTarget(string target);
        /// <summary>
        /// Returns a new Uri with the parameter added, leaving the source unchanged.
        /// </summary>
        Uri AppendParameter(Uri sourceUri, string parameter, string value);
    }
}
