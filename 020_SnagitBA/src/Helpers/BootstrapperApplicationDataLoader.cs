/*
 * Reads an XML file that sits beside the running assembly and deserializes it into a
 * BootstrapperApplicationData object in one static call.
 */
using SnagitBA.DataTypes;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using NeverTranslateNS;
using SnagitBA.Helpers.Ignore;

namespace SnagitBA.Helpers
{
    public class BootstrapperApplicationDataLoader
    {
        public static BootstrapperApplicationData Load()
        {
            // Locate the data file.
            string applicationDataPath = Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "BootstrapperApplicationData.xml".NeverTranslate());

            // Load the data file.
            XmlSerializer serializer = new XmlSerializer(typeof(BootstrapperApplicationData));
            using (StreamReader streamReader = new StreamReader(applicationDataPath))
            {
                // The reader is disposed as the return leaves the using block. A missing file or
                // malformed XML throws out of Load, because nothing here catches it.
                return (BootstrapperApplicationData)serializer.Deserialize(streamReader);
            }
        }
    }
}
