using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace SnagitCommonDotNet.Controls
{
    /// <summary>
    /// Most recent first: adding moves an item to index 0 and trims the oldest from the end once
    /// MaxSize is exceeded.
    /// </summary>
    public class ObservableMruList<T> : ObservableCollection<T>
    {
	    private readonly IEqualityComparer<T>	_itemComparer;
	    /// <summary>
	    /// A size of zero or less means no limit; the constructors without a size keep -1.
	    /// </summary>
	    private readonly int					_maxSize = -1;

	    public ObservableMruList()
	    { }

	    public ObservableMruList(IEnumerable<T> collection) : base(collection)
	    { }

	    public ObservableMruList(List<T> list) : base(list)
	    { }

	    public ObservableMruList(int maxSize, IEqualityComparer<T> itemComparer = null)
	    {
		    _maxSize = maxSize;
		    _itemComparer = itemComparer;
	    }

	    public ObservableMruList(IEnumerable<T> collection, int maxSize, IEqualityComparer<T> itemComparer = null) : base(collection)
	    {
		    _maxSize = maxSize;
		    _itemComparer = itemComparer;

		    RemoveOverflow();
	    }

	    public ObservableMruList(List<T> list, int maxSize, IEqualityComparer<T> itemComparer = null) : base(list)
	    {
		    _maxSize = maxSize;
		    _itemComparer = itemComparer;

		    RemoveOverflow();
	    }

	    public int MaxSize => _maxSize;

	    /// <summary>
	    /// Example with MaxSize 3 and [A,B,C]: Add(C) gives [C,A,B]; Add(D) gives [D,C,A], dropping
	    /// B. Adding the item already at index 0 changes nothing.
	    /// </summary>
	    public new void Add(T item)
	    {
		    int index = IndexOf(item);

		    if (index < 0)
		    {
			    base.Insert(0, item);
		    }
			else if(index > 0)
		    {
			    Move(index, 0);
		    }

			RemoveOverflow();
	    }

	    public new bool Contains(T item)
	    {
			// Uses the custom comparer when given; a null comparer falls back to default equality.
			return this.Contains(item, _itemComparer);
		}

	    public new int IndexOf(T item)
	    {
		    int index = -1;

            // * Interesting.  T may inherit from a base class that overrides .Equals(object).  This means that the comparer will fail completely crash.
            // ! One option is to use ReferenceEquals to err on the side of inclusive. But rather than do that here at the expense of everyone that uses this we'll just let the callers handle it.
            if (_itemComparer != null)
		    {
			    for (int i = 0; i < Count; i++)
				{
					if(_itemComparer.Equals(item, this[i]))
					{
						index = i;
						break;
					}
				}
		    }
            else
            {
			    index = base.IndexOf(item);
		    }

			return index;
	    }

	    public new bool Remove(T item)
	    {
		    bool	success = false;
		    int		index 	= IndexOf(item);

		    if (index > -1)
		    {
			    RemoveAt(index);
				success = true;
		    }

			return success;
	    }

		private void RemoveOverflow()
		{
			if(MaxSize > 0)
			{
				while(Count > MaxSize)
				{
					RemoveAt(Count - 1);
				}
			}
		}
    }
}
