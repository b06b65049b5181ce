namespace ObsaDex.CloudServices.Api.MultiplexingHint
{
    /// <summary>
    /// A hint that the services use to route a request, sent as one header.
    /// </summary>
    public interface IMultiplexingHint
    {
        /// <summary>
        /// The header name.
        /// </summary>
        string GetName();

        /// <summary>
        /// The header value.
        /// </summary>
        string GetValue();
    }
}
