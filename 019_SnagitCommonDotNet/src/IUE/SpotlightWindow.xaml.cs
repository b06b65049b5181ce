/*
 * The code-behind for the spotlight window: it serves the invisible button template from its
 * resources and passes deactivation to its SpotlightVm data context.
 */
using System.Windows;
using System.Windows.Controls;
using SnagitCommonDotNet.Utilities;

namespace SnagitCommonDotNet.IUE
{
	[IgnoreWindowForParenting]
	public partial class SpotlightWindow : Window
	{
		private const string _invisibleButtonTemplateName = "InvisibleButtonTemplate";

		public SpotlightWindow()
		{
			InitializeComponent();
		}

		public ControlTemplate GetInvisibleButtonTemplate()
		{
			// The indexer returns null for an absent key.
			return (ControlTemplate)Resources[_invisibleButtonTemplateName];
		}

		private void OnWindowDeactivated(object sender, System.EventArgs e)
		{
			var vm = (SpotlightVm) DataContext;

			vm.OnSpotlightWindowDeactivated();
		}
	}
}
