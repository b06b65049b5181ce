/*
 * Shared base for API clients: it builds outgoing HTTP requests whose Authorization header comes
 * from the configuration's async resolver and scheme. It also exposes a BaseUrl that reads and
 * writes, by reflection, a private _baseUrl string field declared on the concrete subclass;
 * without such a field BaseUrl reads as null and ignores writes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Threading;
using System.Threading.Tasks;

namespace ObsaDex.Api.Common
{
    public abstract class AbstractApiBase
    {
        private readonly AbstractApiConfiguration _configuration;

        protected AbstractApiBase(AbstractApiConfiguration configuration)
        {
            _configuration = configuration;
        }

        /// <summary>
        /// The resolver is awaited on every call, so each request gets its current value; a null
        /// result, as from the default resolver, leaves the request without an Authorization
        /// header.
        /// </summary>
        protected virtual async Task<HttpRequestMessage> CreateHttpRequestMessageAsync(CancellationToken cancellationToken)
        {
            string authHeaderParameter = await _configuration.AuthHeaderParameterResolver.Invoke();

            var req = new HttpRequestMessage();

            if (authHeaderParameter != null)
            {
                // With the default scheme and a parameter abc123 the header becomes "Bearer
                // abc123".
                req.Headers.Authorization = new AuthenticationHeaderValue(_configuration.AuthHeaderScheme, authHeaderParameter);
            }

            return req;
        }

        public virtual string BaseUrl
        {
            get
            {
                var field = GetBaseUrlPropFromConcrete();
                if (field?.FieldType != typeof(string))
                {
                    return null;
                }
                return (string)field.GetValue(this);
            }
            set
            {
                var field = GetBaseUrlPropFromConcrete();
                if (field?.FieldType != typeof(string))
                {
                    return;                    
                }
                string val = value;
                if (val != null && !val.EndsWith("/", StringComparison.InvariantCulture))
                    val = val + "/";
                field?.SetValue(this, val);
            }
        }
        
        /// <summary>
        /// Searches the runtime type for a non-public instance field named _baseUrl and returns
        /// null when none exists.
        /// </summary>
        private System.Reflection.FieldInfo GetBaseUrlPropFromConcrete()
        {
            return GetType().GetField("_baseUrl", System.Reflection.BindingFlags.Instance|System.Reflection.BindingFlags.NonPublic);
        }
    }
}
