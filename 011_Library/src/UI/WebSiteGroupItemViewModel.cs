/*
 * Stands for the "WebSites" header node; it groups website children and shows no results.
 */
namespace Library.UI
{
	public sealed class WebSiteGroupItemViewModel : CategoryItemViewModel
	{
		public override bool IsGroup => true;
		public override bool ShowsResults => false;
		public override string ID => "WebSites";
	}
}
