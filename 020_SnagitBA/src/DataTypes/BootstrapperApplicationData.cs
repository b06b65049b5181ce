using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace SnagitBA.DataTypes
{
    /// <summary>
    /// The bundle's BootstrapperApplicationData.xml as this application reads it: the chain's package
    /// properties and the launch conditions it checks itself.
    /// </summary>
    [XmlRoot("BootstrapperApplicationData", Namespace = "http://wixtoolset.org/schemas/v4/BootstrapperApplicationData")]
    public class BootstrapperApplicationData
    {
        [XmlElement("WixPackageProperties")]
        public List<WixPackageProperties> Packages { get; set; } = new List<WixPackageProperties>();

        [XmlElement("LaunchCondition")]
        public List<LaunchCondition> LaunchConditions { get; set; } = new List<LaunchCondition>();

        public string GetDotNetPackageDisplayName()
        {
            return Packages.FirstOrDefault(p => p.Package == "NetFx472Redist")?.DisplayName;
        }
    }

    public class WixPackageProperties
    {
        [XmlAttribute("Package")]
        public string Package { get; set; }

        [XmlAttribute("DisplayName")]
        public string DisplayName { get; set; }
    }

    /// <summary>
    /// Condition: an engine condition that must hold; Message: the name of its message
    /// (ErrorMessageRetriever's table).
    /// </summary>
    public class LaunchCondition
    {
        [XmlAttribute("Condition")]
        public string Condition { get; set; }

        [XmlAttribute("Message")]
        public string Message { get; set; }
    }
}
