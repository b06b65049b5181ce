/*
 * Holds the auth settings shared by API clients: an async resolver for the Authorization header
 * parameter and the header scheme.
 */
using System;
using System.Threading.Tasks;

namespace ObsaDex.Api.Common
{
    public abstract class AbstractApiConfiguration
    {
        public const string DefaultAuthHeaderScheme = "Bearer";
        public static readonly Func<Task<string>> DefaultAuthHeaderParameterResolver = () => Task.FromResult((string)null);

        protected AbstractApiConfiguration(Func<Task<string>> authHeaderParameterResolver = null, string authHeaderScheme = DefaultAuthHeaderScheme)
        {
            // A null resolver is replaced by one yielding null, so callers can always await it and
            // then send no Authorization header.
            AuthHeaderParameterResolver = authHeaderParameterResolver ?? DefaultAuthHeaderParameterResolver;
            AuthHeaderScheme = authHeaderScheme;
        }

        public Func<Task<string>> AuthHeaderParameterResolver { get; private set; }
        public string AuthHeaderScheme { get; private set; }
    }
}
