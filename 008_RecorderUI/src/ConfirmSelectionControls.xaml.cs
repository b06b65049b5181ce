/*
 * Code-behind for a user control whose constructor only loads the markup defined in XAML.
 */
#nullable enable

using RecorderUI.Behaviors;
using System.Windows;
using System.Windows.Controls;

namespace RecorderUI
{
	public partial class ConfirmSelectionControls : UserControl
	{
		public ConfirmSelectionControls()
		{
			this.InitializeComponent();
		}
	}
}
