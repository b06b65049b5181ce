/*
 * Stands for the "Tags" header node; it groups tag children and shows no results.
 */
namespace Library.UI
{
	public class TagGroupItemViewModel : CategoryItemViewModel
	{
		public override bool IsGroup => true;
		public override bool ShowsResults => false;

		public override string ID => "Tags";
	}
}
