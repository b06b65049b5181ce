/*
 * Converts MyColors to and from a string; either direction may return null.
 */
namespace SnagitCommonDotNet.Utilities
{
    public interface IMyColorsSerialization
    {
        string? Serialize(MyColors myColors);
        MyColors? Deserialize(string? json);
    }
}
