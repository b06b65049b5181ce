/*
 * Code-behind for a user control that only loads its XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace RecorderUI
{
	public partial class ConfirmSelectionHud : UserControl
	{
		public ConfirmSelectionHud()
		{
			this.InitializeComponent();
		}
	}
}
