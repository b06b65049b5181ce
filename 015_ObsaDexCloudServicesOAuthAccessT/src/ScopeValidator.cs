/*
 * Rejects scope strings that mention the trusted or admin namespace.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ObsaDex.CloudServices.OAuthAccessTokenProvider
{
    public static class ScopeValidator
    {
        private static readonly List<string> _clientUnsafeNamespaces = new List<string> { "trusted", "admin" };

        public static bool IsClientSafeScope(string scopeInput)
        {
            if (string.IsNullOrWhiteSpace(scopeInput))
            {
                return true;
            }

            // Splits on commas, trims each part, then splits each scope on dots; any segment equal
            // to trusted or admin, ignoring case, gives false. Example: read.x, Admin.y is false,
            // while administrator.read is true; blank input is true.
            return scopeInput
                .Split(',')
                .Select(s => s.Trim())
                .Any(s => s
                    .Split('.')
                    .Any(ns => _clientUnsafeNamespaces.Contains(ns, StringComparer.OrdinalIgnoreCase)))
                == false;
        }
    }
}
