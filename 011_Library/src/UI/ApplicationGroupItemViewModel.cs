/*
 * Stands for the "Applications" header node; it only groups children and shows no search results
 * itself.
 */
namespace Library.UI
{
	public sealed class ApplicationGroupItemViewModel : CategoryItemViewModel
	{
		public override bool IsGroup     => true;
		public override bool ShowsResults => false;
		public override string ID => "Applications";
	}
}
