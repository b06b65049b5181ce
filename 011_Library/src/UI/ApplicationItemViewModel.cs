/*
 * Stands for one application tag under the Applications group, searching tags that carry the App
 * prefix and this item's name.
 */
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public sealed class ApplicationItemViewModel : TagItemViewModel
	{
		public override TagPrefix         Prefix => TagPrefix.App;
		public override ISearchCriteria   SearchCriteria    => new TagSearchCriteria(Prefix, Name);
		/// <summary>
		/// The name is appended unchanged, so a name of "Editor" gives the ID "Application:Editor".
		/// </summary>
		public override string            ID                => "Application:" + Name;
		public override TrackerEvent      TrackerEventID    => TrackerEvent.LibraryFilterApplication;
	}
}
