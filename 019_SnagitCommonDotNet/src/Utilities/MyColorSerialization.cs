using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Media;
using Newtonsoft.Json;

using Dependency = ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Utilities
{
    /// <summary>
    /// The user's own colours of the colour picker, shared by the capture and editor processes.
    /// </summary>
    public class MyColors
    {
        public List<Color> Colors { get; set; } = new List<Color>();
    }

    /// <summary>
    /// Keeps <see cref="MyColors"/> in MyColors.json in the user settings folder, each colour as
    /// "#AARRGGBB". A missing or unreadable file reads as no colours.
    /// </summary>
    public sealed class MyColorSerialization : IMyColorsSerialization
    {
        public static MyColorSerialization Instance { get; } = new MyColorSerialization();

        private static string FilePath => Path.Combine(Dependency.DependencyContainer.Resolve<ISnagitPaths>().UserSettingsDirectory, "MyColors.json");

        public string Serialize(MyColors myColors)
        {
            return myColors == null ? null : JsonConvert.SerializeObject(myColors.Colors.Select(color => color.ToString()).ToList());
        }

        public MyColors Deserialize(string json)
        {
            if (string.IsNullOrWhiteSpace(json))
                return null;
            try
            {
                List<string> colors = JsonConvert.DeserializeObject<List<string>>(json) ?? new List<string>();
                return new MyColors { Colors = colors.Select(text => (Color)ColorConverter.ConvertFromString(text)).ToList() };
            }
            catch (Exception)
            {
                return null;
            }
        }

        public MyColors DeserializeFromFile()
        {
            try
            {
                return Deserialize(File.Exists(FilePath) ? File.ReadAllText(FilePath) : null) ?? new MyColors();
            }
            catch (Exception)
            {
                return new MyColors();
            }
        }

        public void SerializeToFile(MyColors myColors)
        {
            try
            {
                System.IO.Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                File.WriteAllText(FilePath, Serialize(myColors));
            }
            catch (Exception)
            {
            }
        }
    }
}
