// Stand-in for the installer engine's bundle data reader: BootstrapperApplicationData.xml beside the
// bootstrapper application, here its overridable variables.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace WixToolset.BootstrapperApplicationApi
{
    public class BootstrapperApplicationData : IBootstrapperApplicationData
    {
        public static readonly XNamespace Namespace = "http://wixtoolset.org/schemas/v4/BootstrapperApplicationData";
        public const string DefaultFileName = "BootstrapperApplicationData.xml";

        public BootstrapperApplicationData() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, DefaultFileName)) { }

        public BootstrapperApplicationData(string path)
        {
            Document = XDocument.Load(path);
            // Only overridable variable names are read here. The library's bundle info also
            // exposes the bundle's packages and other details from this file.
            Bundle = new BundleInfo(Document.Root.Elements(Namespace + "WixStdbaOverridableVariable").Select(e => (string)e.Attribute("Name")).ToList());
        }

        public XDocument Document { get; }

        public IBundleInfo Bundle { get; }

        private class BundleInfo : IBundleInfo, IOverridableVariables
        {
            public BundleInfo(ICollection<string> names) { Names = names; }
            public ICollection<string> Names { get; }
            public IOverridableVariables OverridableVariables => this;
        }
    }
}
