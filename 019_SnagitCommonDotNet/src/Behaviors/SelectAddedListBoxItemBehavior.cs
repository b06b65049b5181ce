/*
 * Selects the newest item whenever items are added to a ListBox's ItemsSource, and selects the
 * first item when items are removed. It watches ItemsSource through a DependencyPropertyDescriptor
 * and moves its CollectionChanged subscription to each new source. An ItemsSource assigned before
 * attaching is not tracked until ItemsSource changes again.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Windows.Controls;
using Microsoft.Xaml.Behaviors;

namespace SnagitCommonDotNet.Behaviors
{
   internal class SelectAddedListBoxItemBehavior : Behavior<ListBox>
   {
      protected override void OnAttached()
      {
         base.OnAttached();
         _itemsSourceDescriptor = DependencyPropertyDescriptor.FromProperty(ItemsControl.ItemsSourceProperty, typeof(ListBox));
         _itemsSourceDescriptor.AddValueChanged(AssociatedObject, OnSourcePropertyChanged);
      }

      protected override void OnDetaching()
      {
         base.OnDetaching();
         _itemsSourceDescriptor.RemoveValueChanged(AssociatedObject, OnSourcePropertyChanged);
         if (_collection != null)
         {
            _collection.CollectionChanged -= collection_CollectionChanged;
            _collection = null;
         }
      }

      private void OnSourcePropertyChanged(object sender, EventArgs eventArgs)
      {
         if (_collection != null)
         {
            _collection.CollectionChanged -= collection_CollectionChanged;
         }

         // A source that does not raise collection notifications leaves _collection null and is
         // ignored.
         _collection = AssociatedObject.ItemsSource as INotifyCollectionChanged;
         if (_collection != null)
         {
            _collection.CollectionChanged += collection_CollectionChanged;
         }
      }

      private void collection_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
      {
         // Assumes additions go to the end: with 3 items, adding one gives Count 4 and
         // SelectedIndex 3. Sources that are not an IList get no selection change.
         if (AssociatedObject.ItemsSource is IList itemsList && e.Action == NotifyCollectionChangedAction.Add)
         {
            AssociatedObject.SelectedIndex = Math.Max(itemsList.Count - 1, 0);
         }

         // Replace, Move and Reset actions leave the selection alone.
         if (e.Action == NotifyCollectionChangedAction.Remove)
         {
            AssociatedObject.SelectedIndex = 0;
         }
      }

      private INotifyCollectionChanged _collection;

      private DependencyPropertyDescriptor _itemsSourceDescriptor;
   }
}
