/*
 * Builds XML readers and configures documents so they don't resolve external resources through a
 * resolver. DOCTYPE declarations and external entities then fetch no files or URLs.
 */
using System.Xml;
using System.IO;

namespace SnagitCommonDotNet.Utilities
{
    public static class PreventXXEUtils
    {
        public static void PreventXXE(this XmlDocument doc)
        {
            doc.XmlResolver = null;
        }

        public static XmlReaderSettings CreatePreventXXEXmlReaderSettings()
        {
            return new XmlReaderSettings
            {
                DtdProcessing = DtdProcessing.Ignore,
                XmlResolver = null
            };
        }

        public static XmlReader CreatePreventXXEXmlReaderFromStringReader(StringReader stringReader)
        {
            return XmlReader.Create(stringReader, CreatePreventXXEXmlReaderSettings());
        }

        public static XmlReader CreatePreventXXEXmlReaderFromStream(Stream stream)
        {
            return XmlReader.Create(stream, CreatePreventXXEXmlReaderSettings());
        }
    }
}
