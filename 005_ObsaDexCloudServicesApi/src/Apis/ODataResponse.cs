/*
 * Wraps a deserialized payload of type T in one Value property.
 */
namespace ObsaDex.CloudServices.Api.Apis
{
    internal class ODataResponse<T>
    {
        public T Value { get; set; }
    }
}
