namespace ObsaDex.CloudServices.Api.Apis.Assessment
{
    /// <summary>
    /// Wraps a single value as a JSON request body: {"Value": value}.
    /// </summary>
    public class Jsonify<T>
    {
        public Jsonify(T value)
        {
            Value = value;
        }

        public T Value { get; }
    }
}
