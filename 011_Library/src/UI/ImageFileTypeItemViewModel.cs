/*
 * Images filter node, matching the snagx, png, jpg, jpeg and jpe file types.
 */
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public sealed class ImageFileTypeItemViewModel : CategoryItemViewModel
	{
		/// <summary>
		/// A file of any other type is not matched by this node.
		/// </summary>
		public override ISearchCriteria SearchCriteria => new MediaTypeSearchCriteria(
			FileType.SNAGX, FileType.PNG, FileType.JPG, FileType.JPEG, FileType.JPE);

		public override string      ID             => "ImageFileType";
		public override TrackerEvent TrackerEventID => TrackerEvent.LibraryFilterImages;
	}
}
