/*
 * Strings read by name from RecorderUI.resx (English).
 */
namespace CommonManagedRes {
    using System.Globalization;
    using System.Resources;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    public class RecorderUI {
        private static ResourceManager resourceMan;

        internal RecorderUI() {
        }

        public static ResourceManager ResourceManager {
            get {
                if (resourceMan == null)
                    resourceMan = new ResourceManager("CommonManagedRes.RecorderUI", typeof(RecorderUI).Assembly);
                return resourceMan;
            }
        }

        public static CultureInfo Culture { get; set; }

        public static string MicrophoneOff => ResourceManager.GetString("MicrophoneOff", Culture);
        public static string MicrophoneOn => ResourceManager.GetString("MicrophoneOn", Culture);
        public static string WebcamOff => ResourceManager.GetString("WebcamOff", Culture);
        public static string WebcamOn => ResourceManager.GetString("WebcamOn", Culture);
    }
}
