using System.Net.Http;
using System.Threading.Tasks;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
	/// <summary>
	/// Thumbnail information
	/// </summary>
	public interface IThumbnail
	{
		/// <summary>
		/// The storage file the thumbnail was made from.
		/// </summary>
		string FileId { get; set; }

		/// <summary>
		/// The thumbnail's file name.
		/// </summary>
		string FileName { get; set; }

		/// <summary>
		/// The folder of the thumbnail under the file's container, or empty.
		/// </summary>
		string Folder { get; set; }

		/// <summary>
		/// Where the thumbnail can be downloaded.
		/// </summary>
		string Url { get; }

		/// <summary>
		/// The time in the media that the thumbnail shows.
		/// </summary>
		double TimeOffsetInSeconds { get; set; }

		/// <summary>
		/// The thumbnail's height in pixels.
		/// </summary>
		int Height { get; set; }

		/// <summary>
		/// The thumbnail's width in pixels.
		/// </summary>
		int Width { get; set; }

		/// <summary>
		/// The least size of the shorter side in pixels.
		/// </summary>
		int MinDimension { get; set; }

		/// <summary>
		/// Whether the thumbnail can be downloaded yet.
		/// </summary>
		Task<bool> IsReadyAsync(HttpClient httpClient);
	}
}
