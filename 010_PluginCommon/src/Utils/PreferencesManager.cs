using System.IO;
using System.Xml.Serialization;

namespace PluginCommon.Utils
{
    /// <summary>
    /// Keeps a plug-in's preferences of type T in one XML file: read on first use (defaults when
    /// the file is missing or unreadable), saved by Write.
    /// </summary>
    public sealed class PreferencesManager<T> where T : class, new()
    {
        private readonly string _path;
        private T _preferences;

        public PreferencesManager(string path)
        {
            _path = path;
        }

        public T Preferences => _preferences ?? (_preferences = Read());

        public void Write()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(_path));
            using (var stream = File.Create(_path))
            {
                new XmlSerializer(typeof(T)).Serialize(stream, Preferences);
            }
        }

        private T Read()
        {
            try
            {
                using (var stream = File.OpenRead(_path))
                {
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
                }
            }
            catch
            {
                return new T();
            }
        }
    }
}
