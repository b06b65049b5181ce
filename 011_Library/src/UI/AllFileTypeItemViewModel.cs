/*
 * Stands for the "all file types" filter node, which searches for every known file type and has no
 * tracker event of its own.
 */
using Library.WindowsSearch;

namespace Library.UI
{
	public sealed class AllFileTypeItemViewModel : CategoryItemViewModel
	{
		public override ISearchCriteria SearchCriteria => new MediaTypeSearchCriteria(FileType.All);
		public override string          ID             => "AllFileType";
	}
}
