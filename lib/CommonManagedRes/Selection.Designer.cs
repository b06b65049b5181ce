/*
 * Strings read by name from Selection.resx (English).
 */
namespace CommonManagedRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class Selection {
        private static ResourceManager resourceMan;

        internal Selection() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommonManagedRes.Selection", typeof(Selection).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string MagnifierHelpText => ResourceManager.GetString("MagnifierHelpText", Culture);
    }
}
