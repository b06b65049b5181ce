/*
 * Tag node with an optional icon, searching tags by a prefix and this node's name; application and
 * website nodes override the prefix.
 */
using System.Windows.Media.Imaging;
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public class TagItemViewModel : CategoryItemViewModel
	{
		/// <summary>
		/// Plain tags carry no prefix; subclasses that override Prefix change the criteria built
		/// from it below.
		/// </summary>
		public virtual TagPrefix        Prefix            => TagPrefix.None;
		public override ISearchCriteria SearchCriteria    => new TagSearchCriteria(Prefix, Name);
		public override string          ID                => "Tag:" + Name;
		public override TrackerEvent    TrackerEventID    => TrackerEvent.LibraryFilterTag;

		public virtual BitmapSource Icon {
			get => _icon;
			set => SetProperty(ref _icon, value);
		}

		/// <summary>
		/// Refreshes Count and also takes the icon when the source is a tag node, so updated icons
		/// appear without rebuilding the node.
		/// </summary>
		public override void CopyUpdatesFrom(CategoryItemViewModel category)
		{
			base.CopyUpdatesFrom(category);

			if(category is TagItemViewModel tag)
			{
				Icon = tag.Icon;
			}
		}

		private BitmapSource _icon;
	}
}
