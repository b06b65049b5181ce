/*
 * A HUD window that stores the positioning context passed to its constructor and exposes it as
 * Positioner. It moves the whole window by dragging when its mouse handler fires.
 */
#nullable enable

using System.Windows;
using RecorderUI.Behaviors;
using RecorderUI.Hud;

namespace RecorderUI
{
	public partial class HudWindow : Window
	{
		private readonly IHudPositioningContext _hudPositionContext;

		public HudWindow(IHudPositioningContext positioningContext)
		{
			// The context is stored before InitializeComponent so it is already set when the XAML
			// loads.
			_hudPositionContext = positioningContext;
			this.InitializeComponent();
		}

		public IHudPositioningContext Positioner
		{
			get { return _hudPositionContext; }
		}

		/// <summary>
		/// WPF's DragMove requires the left mouse button to be down, so this handler should stay
		/// attached to a mouse-down event.
		/// </summary>
		private void OnDragMove(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			DragMove();
		}
	}

}
