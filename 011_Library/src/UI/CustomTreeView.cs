/*
 * Tree view that builds CustomTreeViewItem containers at every level and can skip its item-change
 * handling while SuspendSelectionUpdates is true.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
namespace Library.UI
{
	public class CustomTreeView : TreeView
	{
		public static readonly DependencyProperty SuspendSelectionUpdatesProperty =
			 DependencyProperty.Register("SuspendSelectionUpdates", typeof(bool), typeof(CustomTreeView), new PropertyMetadata(false));

		public CustomTreeView()
		{
		}

		public bool SuspendSelectionUpdates
		{
			get => (bool)GetValue(SuspendSelectionUpdatesProperty);
			set => SetValue(SuspendSelectionUpdatesProperty, value);
		}

		/// <summary>
		/// Returning the subclass here, and again inside CustomTreeViewItem, makes every nested
		/// level use the same suspend check.
		/// </summary>
		protected override DependencyObject GetContainerForItemOverride()
		{
			return new CustomTreeViewItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is CustomTreeViewItem;
		}

		/// <summary>
		/// When suspended, the base TreeView handling of added or removed items (including its
		/// selected-item bookkeeping) does not run for that change.
		/// </summary>
		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			if(!SuspendSelectionUpdates)
			{
				base.OnItemsChanged(e);
			}
		}
	}
}
