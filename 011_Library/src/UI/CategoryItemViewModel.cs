/*
 * Base for every node in the library filter tree: name, result count, child nodes, selection and
 * expansion state, plus the search criteria and tracker event that subclasses supply.
 */
using System;
using System.Collections.ObjectModel;
using SnagitCommonDotNet.Trackerbird;
using WPFCommonViewModel.ViewModel;
namespace Library.UI
{
	public abstract class CategoryItemViewModel : ViewModelBase, IComparable
	{
		public virtual string Name {
			get => _name;
			set => SetProperty(ref _name, value);
		}

		public virtual int Count {
			get => _count;
			set => SetProperty(ref _count, value);
		}

		/// <summary>
		/// Get-only and never assigned here, so it stays null unless a subclass overrides it, as
		/// the group headers do not.
		/// </summary>
		public virtual ISearchCriteria SearchCriteria { get; }
		public virtual bool IsGroup => false;
		public virtual bool ShowsResults => true;

		public ObservableCollection<CategoryItemViewModel> Children {
			// The collection is created on first read, so callers never see null unless null is
			// set explicitly.
			get => _children ?? (_children = new ObservableCollection<CategoryItemViewModel>());
			set => SetProperty(ref _children, value);
		}

		public virtual bool IsSelected {
			get => _isSelected;
			set => SetProperty(ref _isSelected, value, nameof(IsSelected));
		}

		public virtual bool IsExpanded {
			get => _isExpanded;
			set => SetProperty(ref _isExpanded, value, nameof(IsExpanded));
		}

		/// <summary>
		/// Only Count is copied, so a refreshed node keeps its own name, selection, expansion and
		/// children.
		/// </summary>
		public virtual void CopyUpdatesFrom(CategoryItemViewModel category)
		{
			Count = category.Count;
		}

		/// <summary>
		/// Returns 0 for any pair, so unrelated node types rank as equal; date subclasses override
		/// this for same-type comparisons.
		/// </summary>
		public virtual int CompareTo(object other)
		{
			return 0;
		}

		public abstract string ID { get; }

		public virtual TrackerEvent TrackerEventID => default(TrackerEvent);

		private string _name = "";
		private int _count;
		private ObservableCollection<CategoryItemViewModel> _children;
		private bool _isSelected;
		/// <summary>
		/// Nodes start expanded; year and month nodes set this to false in their constructors.
		/// </summary>
		private bool _isExpanded = true;
	}
}
