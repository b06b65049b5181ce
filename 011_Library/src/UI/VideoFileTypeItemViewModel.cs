/*
 * Videos filter node, matching only the mp4 file type.
 */
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public sealed class VideoFileTypeItemViewModel : CategoryItemViewModel
	{
		/// <summary>
		/// Only mp4 is listed, so files of other video types are not matched here.
		/// </summary>
		public override ISearchCriteria SearchCriteria => new MediaTypeSearchCriteria(FileType.MP4);
		public override string          ID             => "VideoFileType";
		public override TrackerEvent     TrackerEventID => TrackerEvent.LibraryFilterVideos;
	}
}
