/*
 * Website tag node under the WebSites group, searching tags that carry the Web prefix and this
 * node's name.
 */
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public sealed class WebSiteItemViewModel : TagItemViewModel
	{
		public override TagPrefix Prefix => TagPrefix.Web;
		public override ISearchCriteria SearchCriteria => new TagSearchCriteria(Prefix, Name);
		/// <summary>
		/// The name is appended unchanged, so a site name "example.org" gives
		/// "WebSite:example.org".
		/// </summary>
		public override string ID => "WebSite:" + Name;
		public override TrackerEvent TrackerEventID => TrackerEvent.LibraryFilterWebsite;
	}
}
