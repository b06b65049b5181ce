/*
 * Tree item container that obeys the SuspendSelectionUpdates flag of the nearest CustomTreeView
 * above it.
 */
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Controls;
namespace Library.UI
{
	public class CustomTreeViewItem : TreeViewItem
	{
		public CustomTreeViewItem()
		{
		}

		protected override DependencyObject GetContainerForItemOverride()
		{
			return new CustomTreeViewItem();
		}

		protected override bool IsItemItsOwnContainerOverride(object item)
		{
			return item is CustomTreeViewItem;
		}

		protected override void OnItemsChanged(NotifyCollectionChangedEventArgs e)
		{
			// If no CustomTreeView parent is found, for example before the item is attached, the
			// flag counts as false and the change is handled.
			if(!(TreeViewParent?.SuspendSelectionUpdates ?? false))
			{
				base.OnItemsChanged(e);
			}
		}

		private CustomTreeView TreeViewParent
		{
			get
			{
				// Walks up one items control at a time, so a deeply nested item still finds the
				// tree at the top.
				for(var item = ItemsControlFromItemContainer(this); item != null;  item = ItemsControlFromItemContainer(item))
				{
					if(item is CustomTreeView parent)
					{
						return parent;
					}
				}
				return null;
			}
		}
	}
}
