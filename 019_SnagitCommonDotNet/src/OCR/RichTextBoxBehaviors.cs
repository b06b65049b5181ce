using System.Windows;
using System.Windows.Controls;


namespace SnagitCommonDotNet.OCR
{
	public static class RichTextBoxBehaviors
	{
		public static readonly DependencyProperty SyncWithViewModelProperty =
			DependencyProperty.RegisterAttached(
				"SyncWithViewModel",
				typeof(bool),
				typeof(RichTextBoxBehaviors),
				new PropertyMetadata(false, OnSyncWithViewModelChanged));

		public static void SetSyncWithViewModel(DependencyObject element, bool value)
		{
			element.SetValue(SyncWithViewModelProperty, value);
		}

		public static bool GetSyncWithViewModel(DependencyObject element)
		{
			return (bool)element.GetValue(SyncWithViewModelProperty);
		}

		/// <summary>
		/// Defers the first render until Loaded, so the DataContext is in place by then. The
		/// handler removes itself, so it fills the box only once per load.
		/// </summary>
		private static void OnSyncWithViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var rtb = d as RichTextBox;
			if (rtb == null) return;

			RoutedEventHandler onLoaded = null;
			onLoaded = (s, args) =>
			{
				var vm = rtb.DataContext as OcrResultVm;
				if (vm != null)
				{
					OcrResultModel.UpdateRichTextBoxDisplay(vm.OcrResultPlainTextInRtf, vm.OcrResultRtf, vm.ShowPlainText, rtb);
				}
				rtb.Loaded -= onLoaded;
			};

			if (e.NewValue is bool && (bool)e.NewValue)
			{
				rtb.Loaded += onLoaded;
			}
			else
			{
				// This removes a newly created delegate, not the one added earlier, so turning the
				// flag off does not detach a pending handler.
				rtb.Loaded -= onLoaded;
			}
		}
	}
}
