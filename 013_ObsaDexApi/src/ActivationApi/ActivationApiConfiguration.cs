/*
 * Activation configuration that passes an optional async auth-parameter resolver and header
 * scheme, defaulting to Bearer, unchanged to the shared configuration base.
 */
using System;
using System.Threading.Tasks;
using ObsaDex.Api.Common;

namespace ObsaDex.Api.ActivationApi
{
    public class ActivationApiConfiguration : AbstractApiConfiguration
    {
        public ActivationApiConfiguration(Func<Task<string>> authHeaderParameterResolver = null, string authHeaderScheme = DefaultAuthHeaderScheme)
            : base(authHeaderParameterResolver, authHeaderScheme)
        {
        }
    }
}
