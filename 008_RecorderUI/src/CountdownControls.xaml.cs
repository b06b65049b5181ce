/*
 * Code-behind for a user control that only loads its XAML markup.
 */
#nullable enable

using System.Windows.Controls;

namespace RecorderUI
{
	public partial class CountdownControls : UserControl
	{
		public CountdownControls()
		{
			this.InitializeComponent();
		}
	}
}
