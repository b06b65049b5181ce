/*
 * Attached property that, when set to true on a RichTextBox, fills the box once from its
 * OcrResultVm data context on the next Loaded event. The waiting handler is kept in a private
 * attached property, so each change first detaches the previous handler and at most one handler
 * waits at a time.
 */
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

		private static readonly DependencyProperty PendingLoadedHandlerProperty =
			DependencyProperty.RegisterAttached(
				"PendingLoadedHandler",
				typeof(RoutedEventHandler),
				typeof(RichTextBoxBehaviors),
				new PropertyMetadata(null));

		public static bool GetSyncWithViewModel(DependencyObject element)
		{
			return (bool)element.GetValue(SyncWithViewModelProperty);
		}

		private static void OnSyncWithViewModelChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var rtb = d as RichTextBox;
			// On anything other than a RichTextBox the property has no effect.
			if (rtb == null) return;

			RoutedEventHandler onLoaded = null;
			onLoaded = (s, args) =>
			{
				var vm = rtb.DataContext as OcrResultVm;
				if (vm != null)
				{
					OcrResultModel.UpdateRichTextBoxDisplay(vm.OcrResultPlainTextInRtf, vm.OcrResultRtf, vm.ShowPlainText, rtb);
				}
				// The handler detaches itself after running once, so later Loaded events do not
				// reload the text; a data context that is not an OcrResultVm loads nothing.
				rtb.Loaded -= onLoaded;
			};

			var pending = (RoutedEventHandler)rtb.GetValue(PendingLoadedHandlerProperty);
			if (pending != null) rtb.Loaded -= pending;
			rtb.SetValue(PendingLoadedHandlerProperty, onLoaded);

			if (e.NewValue is bool && (bool)e.NewValue)
			{
				rtb.Loaded += onLoaded;
			}
			else
			{
				// Any handler added earlier was already detached above, so turning the
				// flag off leaves no pending handler.
				rtb.Loaded -= onLoaded;
			}
		}
	}
}
