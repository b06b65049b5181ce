namespace ObsaDex.CloudServices.Api.Microsoft.Rest
{
    /// <summary>
    /// The class used as return type for ServiceClient operations.
    /// </summary>
    /// <typeparam name="T">Return type of the operation.</typeparam>
    public class HttpOperationResponse<T> : HttpOperationResponse, IHttpOperationResponse<T>
    {
        /// <summary>
        /// Gets or sets the deserialized response body.
        /// </summary>
        public T Body { get; set; }
    }
}
