/*
 * Saves and loads objects of type T as JSON with Newtonsoft or as XML with XmlSerializer. Each
 * Serialize or Deserialize call first sets the shared _mode field from the file extension and then
 * reads or writes the text through the injected IFileAccessor. The XmlSerializer is created on
 * first XML use and reused for later XML calls, including DeserializeXml. Because _mode is
 * instance state that every call overwrites, one instance should not be shared by calls running in
 * parallel on files of different formats.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace SnagitCommonDotNet.Utilities.Wrappers
{
    internal sealed class SerializerWrapper<T> : ISerializer<T>
    {
        private enum SerializationMode
        {
            Json,
            Xml,
        }

        private readonly IFileAccessor _fileAccessor;
        private SerializationMode _mode;
        private XmlSerializer _xmlSerializer;

        public SerializerWrapper(IFileAccessor fileAccessor)
        {
            _fileAccessor = fileAccessor;
        }

        /// <summary>
        /// The extension match ignores case: ".XML" is read as XML.
        /// </summary>
        private void InitializeSerializer(string filePath)
        {
            // A null path gives a null extension, and a path with no extension gives an empty
            // string; both fall to the default case and select JSON.
            var extension = Path.GetExtension(filePath)?.ToLowerInvariant();
            switch (extension)
            {
                case ".xml":
                case ".snagpresets":
                    // 1.2 Theme files used to be Xml but converted to Json.
                    // Keeping them as "legacy" theme file extensions so they can be loaded still.  SNAG-15531
                    // .snagpresets is another similar legacy preset files...

                    _mode = SerializationMode.Xml;
                    if (_xmlSerializer == null)
                    {
                        // FromTypes returns one serializer per type passed in, so index 0 is the
                        // serializer for T.
                        var xmlSerializers = System.Xml.Serialization.XmlSerializer.FromTypes(new Type[] { typeof(T) });
                        _xmlSerializer = xmlSerializers[0];
                    }

                    break;
                case ".json":
                    // intentional fall through, because try parse can handle theme files.
                    // json attributes on the object should handle serialization/deserialization
                    // theme files were json in previous 1.2 versions
                    // https://stackoverflow.com/questions/25234713/deserialize-json-to-a-base-class-object/25256791#25256791
                    // only minor changes should be needed
                case ".snagtheme":
                // Every extension other than .xml and .snagpresets, including .json, .snagtheme
                // and unknown ones, is handled as JSON.
                default:
                    _mode = SerializationMode.Json;
                    break;
            }
        }

        public bool Serialize(string filePath, bool append, T o)
        {
            bool success = false;

            InitializeSerializer(filePath);
            // The write happens inside the FileUnhiderRehider scope, which is disposed after
            // WriteAllText returns.
            using (new FileUnhiderRehider(filePath))
            {
               string dataString = string.Empty;
                switch (_mode)
                {
                    case SerializationMode.Json:
                        // Serialization errors are not caught here and reach the caller; only the
                        // write result is turned into the return value.
                        dataString = JsonConvert.SerializeObject(o, Newtonsoft.Json.Formatting.Indented);
                        break;
                    case SerializationMode.Xml:
                        using (var sw = new StringWriter())
                        {
                            _xmlSerializer.Serialize(sw, o);
                            dataString = sw.ToString();
                        }
                        break;
                }


                // The return value is whatever WriteAllText reports.
                success = _fileAccessor.WriteAllText(filePath, dataString);

            }

            return success;
        }

        public T Deserialize(string filePath)
        {
            InitializeSerializer(filePath);

            // Read errors occur outside the try and reach the caller; only parse errors are caught
            // below.
            var dataString = _fileAccessor.ReadAllText(filePath);
            object obj = null;
            try
            {
                //User file is corrupt.  Return null
                switch (_mode)
                {
                    case SerializationMode.Json:
                        obj = JsonConvert.DeserializeObject<T>(dataString);
                        break;
                    case SerializationMode.Xml:
                        using (var reader = new StringReader(dataString))
                        {
                            using (var xmlReader = PreventXXEUtils.CreatePreventXXEXmlReaderFromStringReader(reader))
                            {
                                obj = _xmlSerializer.Deserialize(xmlReader);
                            }
                        }
                        break;
                }      
 
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message);
            }

            // A null or wrongly typed result fails this pattern match, so default is returned,
            // which is null for reference types.
            if (obj is T instance)
            {
                return instance;
            }

            return default;
        }

        /// <summary>
        /// Always parses as XML whatever the current _mode, and unlike Deserialize lets parse
        /// exceptions reach the caller.
        /// </summary>
        public T DeserializeXml(string xml)
        {
            if (_xmlSerializer == null)
            {
                var xmlSerializers = System.Xml.Serialization.XmlSerializer.FromTypes(new Type[] { typeof(T) });
                _xmlSerializer = xmlSerializers[0];
            }

            object obj = null;
            using (var reader = new StringReader(xml))
            {
                using (var xmlReader = PreventXXEUtils.CreatePreventXXEXmlReaderFromStringReader(reader))
                {
                    obj = _xmlSerializer.Deserialize(xmlReader);
                }
            }

            if (obj is T instance)
            {
                return instance;
            }

            return default;
        }
    }
}
