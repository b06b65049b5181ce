/*
 * Holds thumbnail details: Url is fixed at construction and the other fields can be set.
 * IsReadyAsync checks readiness by sending a HEAD request to that URL, with no access token
 * provider.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.SystemExtensions;

#pragma warning disable CS1591
namespace ObsaDex.CloudServices.Api.Apis.Upload
{
	/// <summary>
	/// Thumbnail information
	/// </summary>
	public class Thumbnail : IThumbnail
	{
		/// <inheritdoc />
		public string FileId { get; set; }

		/// <inheritdoc />
		public string FileName { get; set; }

		/// <inheritdoc />
		public string Folder { get; set; }

		/// <inheritdoc />
		public string Url { get; }

		/// <inheritdoc />
		public double TimeOffsetInSeconds { get; set; }

		/// <inheritdoc />
		public int Height { get; set; }

		/// <inheritdoc />
		public int Width { get; set; }

		/// <inheritdoc />
		public int MinDimension { get; set; }

		/// <summary>
		/// Create thumbnail information
		/// </summary>
		public Thumbnail(string url)
		{
			Url = url;
		}

		/// <inheritdoc />
		public async Task<bool> IsReadyAsync(HttpClient httpClient)
		{
			try
			{
				// Only a 200 counts as ready, and an HttpOperationException gives false; other
				// errors, such as a null or malformed Url rejected by the Uri constructor,
				// propagate.
				using(var response = await httpClient.ExecuteRequestAsync(new Uri(Url), HttpMethod.Head).ConfigureAwait(false))
				{
					return response.Response.StatusCode == HttpStatusCode.OK;
				}
			}
			catch(Microsoft.Rest.HttpOperationException)
			{
				return false;
			}
		}
	}
}
#pragma warning restore CS1591
