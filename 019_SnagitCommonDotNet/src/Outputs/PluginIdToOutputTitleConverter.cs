/*
 * Maps a plugin id to output text for display: forward, the id is looked up through the output
 * manager to get a title; backward, a selected OutputViewModel becomes its OutputId.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Outputs
{
    [ValueConversion(typeof(string), typeof(OutputViewModel))]
    public class PluginIdToOutputTitleConverter : IValueConverter
    {
        /// <summary>
        /// Fetched from the dependency container once, when the converter is constructed.
        /// </summary>
        private readonly IOutputManager _outputManager = DependencyContainer.Resolve<IOutputManager>();

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var pluginId = (string)value;
            return _outputManager.GetOutputTitleById(pluginId);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var output = (OutputViewModel)value;
            // A null selection maps to the None output's id, which is "0".
            if (output == null)
                return OutputViewModel.None.OutputId;

            return output.OutputId;
        }
    }
}
