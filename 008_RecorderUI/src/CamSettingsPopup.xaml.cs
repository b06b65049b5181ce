/*
 * Code-behind for a user control; its constructor does nothing beyond loading the control's XAML
 * markup.
 */
#nullable enable

using RecorderUI.Behaviors;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interop;

namespace RecorderUI
{
	public partial class CamSettingsPopup : UserControl
	{
		public CamSettingsPopup()
		{
			this.InitializeComponent();
		}
	}
}
