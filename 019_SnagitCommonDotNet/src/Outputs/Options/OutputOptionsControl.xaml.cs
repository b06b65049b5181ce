using System.Windows.Controls;
using static ObsaDex.DependencyInjection.Dependency;

namespace SnagitCommonDotNet.Outputs.Options
{
    /// <summary>
    /// The output options control to edit outputs option
    /// </summary>
    public partial class OutputOptionsControl : UserControl
    {
        /// <summary>
        /// Constructor which resolve's the output manager to set the data context for the
        /// output list box
        /// </summary>
        public OutputOptionsControl()
        {
            // The DataContext must be set before InitializeComponent so that bindings resolve on
            // the first load.
            DataContext = DependencyContainer.Resolve<IOutputManager>().ViewModel;
            InitializeComponent();
        }
    }
}
