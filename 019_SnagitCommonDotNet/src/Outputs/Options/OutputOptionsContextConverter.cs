using System;
using System.Globalization;
using System.Windows.Data;
using WPFCommonViewModel.ViewModel;

namespace SnagitCommonDotNet.Outputs.Options
{
    /// <summary>
    /// Converts an OutputViewModel to the options view model 
    /// </summary>
    [ValueConversion(typeof(OutputViewModel), typeof(ViewModelBase))]
    internal class OutputOptionsContextConverter : IValueConverter
    {
        /// <summary>
        /// Converts an output view model to the options view model.
        /// </summary>
        /// <returns>The options view model if it has options, otherwise returns the output view model.</returns>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is OutputViewModel vm)
            {
                // Outputs without options fall back to themselves as the context; anything that is
                // not an OutputViewModel gives null.
                return vm.Options == null ? vm as ViewModelBase : vm.Options;
            }
            return null;
        }

        /// <summary>
        /// Converting back is not supported
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
