using System.Windows;
using Identity.Product.UI.Interfaces;
using Identity.Product.UI.Interfaces.Window;
using Identity.Product.UI.ViewModel;

namespace Identity.Product.UI.Windows
{
	/// <summary>
	/// Lets the user pick one item of an ItemSelectionViewModel; OK with a selection ends ShowModal
	/// with true.
	/// </summary>
	public partial class SelectionWindow : WindowBase, ISelection
	{
		public SelectionWindow()
		{
			InitializeComponent();
		}

		public string SelectedItem => (ViewModel as ItemSelectionViewModel)?.Selected?.Name;

		private void OnOk(object sender, RoutedEventArgs e)
		{
			if (SelectedItem == null)
			{
				return;
			}
			ModalResult = Outcome.Ok;
			DialogResult = true;
		}
	}
}
