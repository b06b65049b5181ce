/*
 * Activation client base that hands its configuration to the shared request and base-URL logic.
 */
using ObsaDex.Api.Common;

namespace ObsaDex.Api.ActivationApi
{
    public class ActivationApiBase : AbstractApiBase
    {
        protected ActivationApiBase(ActivationApiConfiguration configuration)
            : base(configuration)
        {
        }
    }
}
