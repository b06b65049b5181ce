using System;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Threading;

namespace Selection.UI
{
    public static class VideoMemoryInvalidateCache
    {
		public static void InvalidateCache()
		{
			//let the dispatcher handle everything it has pending
			//we set the render mode to SoftwareOnly before, as we need to recreate
			//all content in a new window again.
			//the old window, as well all content will be garbage collected and
			//thus removed from video ram. 
			RenderMode oldRenderMode = RenderOptions.ProcessRenderMode;
			RenderOptions.ProcessRenderMode = RenderMode.SoftwareOnly;
			Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.ContextIdle, TimeSpan.FromMilliseconds(50), (Action)(() =>{}));
			var w = new Window
			{
				WindowStyle = WindowStyle.None, 
				ResizeMode = ResizeMode.NoResize, 
				ShowActivated = false, 
				Topmost = true,
				Opacity = 0d,
				Left = 0d,
				Top = 0d,
				Width = 1,
				Height = 1
			};
		
			w.Show();
			w.UpdateLayout();
			//let the dispatcher do some work
			Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.ContextIdle, TimeSpan.FromMilliseconds(50), (Action)( () => {} ) );
			w.Close();

			RenderOptions.ProcessRenderMode = oldRenderMode;
		}
    }
}
