using System;
using System.Linq;
using System.Web;

namespace Identity.Product.Services.Impl
{
    static class WaitForLicenseUrlChecker
    {
        private const string _waitForLicenseParamName = "CheckForLicense";

        /// <summary>
        /// Returns false for a missing, empty, non-boolean value or an unparsable or relative URL;
        /// the catch turns every failure into false rather than throwing.
        /// </summary>
        public static bool UrlContainsWaitForLicenseParam(string url)
        {
            //SignIn only uses WaitForLicense if the incoming redirect URL
            //contains this parameter with a value that converts to 'true.'
            //This supports "Register account, then get a license from your team" linking.
            try
            {
                var uri = new Uri(url);
                var queryParams = HttpUtility.ParseQueryString(uri.Query);

                var rawValue = queryParams[_waitForLicenseParamName];

                // Convert.ToBoolean accepts only "true" or "false" in any case; something like "1"
                // throws and ends up false.
                return !string.IsNullOrEmpty(rawValue) && Convert.ToBoolean(rawValue);
            }
            catch
            {
                return false;
            }
        }
    }
}
