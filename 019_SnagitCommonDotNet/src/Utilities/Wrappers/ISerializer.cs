namespace SnagitCommonDotNet.Utilities.Wrappers
{
    /// <summary>
    /// Reads and writes an object as JSON or XML, chosen by the file's extension.
    /// </summary>
    public interface ISerializer<T>
    {
        bool Serialize(string filePath, bool append, T o);
        T Deserialize(string filePath);
        T DeserializeXml(string xml);
    }
}
