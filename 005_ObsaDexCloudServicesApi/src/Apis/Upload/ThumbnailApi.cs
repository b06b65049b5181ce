/*
 * Asks the thumbnail service to generate thumbnails for a stored file and returns where each one
 * will live. A creation call POSTs the whole request and, on success, builds one Thumbnail per
 * requested entry without reading the response body. Each thumbnail URL comes from the file's
 * content URL, fetched from the metadata API, with the query and last path segment dropped and the
 * folder and file name appended. HttpOperationException failures inside the creation call are
 * mapped to typed exceptions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Net;
using System.Net.Http;
using ObsaDex.CloudServices.Api.Apis.Errors;
using ObsaDex.CloudServices.Api.Apis.Exceptions;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
	public class ThumbnailApi : IThumbnailApi
	{
		#region Private Properties 

		private readonly Uri _thumbnailApiUrl;
		private readonly IOauth2AccessTokenProvider _oauth2AccessTokenProvider;
		// ReSharper disable once InconsistentNaming
		private readonly FileMetadataApi _fileMetadataApi;

		/// <summary>
		/// Also reachable through HttpClient, whose setter refuses null; the constructor does not
		/// check.
		/// </summary>
		private HttpClient _httpClient;

		#endregion

		#region Public Properties

		public HttpClient HttpClient
		{
			get
			{
				return _httpClient;
			}
			set
			{
				_httpClient = value ?? throw new ArgumentNullException(nameof(value));
			}
		}

		#endregion
		
		#region Constructor

		public ThumbnailApi(Uri thumbnailApiBaseUrl, Uri metadataApiBaseUrl, IOauth2AccessTokenProvider oauth2AccessTokenProvider,
			HttpClient httpClient)
		{
			_thumbnailApiUrl = new Uri(thumbnailApiBaseUrl, "api/v2/");
			_oauth2AccessTokenProvider = oauth2AccessTokenProvider;
			_httpClient = httpClient;
            // The metadata API receives the constructor's client, so setting HttpClient later
            // changes only the client used for the POST.
            _fileMetadataApi = new FileMetadataApi(_oauth2AccessTokenProvider, metadataApiBaseUrl, _httpClient, null);
		}

		#endregion

		#region Public Methods

		public async Task<IThumbnail> CreateThumbnailAsync(string fileId, ThumbnailRequestInfo thumbnailRequestInfo)
		{
			// Single throws unless exactly one result comes back; one result is built per request
			// entry.
			return (await CreateThumbnailsAsync(fileId, new[] {thumbnailRequestInfo}).ConfigureAwait(false)).Single(); 
		}

		public async Task<IEnumerable<IThumbnail>> CreateThumbnailsAsync(string fileId, IEnumerable<ThumbnailRequestInfo> thumbnailRequests)
		{
			// A null sequence makes the List constructor throw ArgumentNullException, and ToList
			// below copies the list again either way.
			var requests = thumbnailRequests as IList<ThumbnailRequestInfo> ?? new List<ThumbnailRequestInfo>(thumbnailRequests);
			return await CreateThumbnailsAsync(new ThumbnailRequest(fileId, requests.ToList())).ConfigureAwait(false);
		}

		public async Task<IEnumerable<IThumbnail>> CreateThumbnailsAsync(ThumbnailRequest thumbnailRequest)
		{
			try
			{
				using (var response =
					await HttpClient.ExecuteRequestAsync(_thumbnailApiUrl, HttpMethod.Post, thumbnailRequest, _oauth2AccessTokenProvider).ConfigureAwait(false))
				{
					// Task.WhenAll keeps input order, so results line up with
					// thumbnailRequest.Thumbnails; each entry runs its own metadata lookup, all
					// concurrently.
					return
						await
							Task.WhenAll(
								thumbnailRequest.Thumbnails.Select(
									t => GetThumbnailAsync(thumbnailRequest.FileId, t.Folder, t.FileName))).ConfigureAwait(false);
				}
			}
			catch (HttpOperationException ex)
			{
				switch (ex.Response.StatusCode)
				{
					case HttpStatusCode.Unauthorized:
						throw new UnauthorizedException(ex.Response.Content, ex);
					// 422 (Unprocessable Entity) is reached through a cast on the raw status
					// number.
					case (HttpStatusCode)422:
						throw new RequestFormatException(ex.Response.Content, ex);
					case HttpStatusCode.NotFound:
						throw new IdNotFoundException(ex.Response.Content, ex);
					case HttpStatusCode.Forbidden:
						throw new ForbiddenException(ex.Response.Content, ex);
					default:
						// Unlike the other cases, this one keeps only the file id in the message,
						// with no response content and no inner exception.
						throw new ThumbnailApiException("Failure occured while creating thumbnail for file id : " + thumbnailRequest.FileId);
				}
			}
		}

		public async Task<IThumbnail> GetThumbnailAsync(string fileId, string folder, string fileName)
		{
			// Each result is tagged with its inputs, so callers can match results to requests.
			return new Thumbnail((await GetThumbnailUrlAsync(fileId, folder, fileName).ConfigureAwait(false)).AbsoluteUri)
			{
				FileId = fileId,
				Folder = folder,
				FileName = fileName
			};
		}

		#endregion

		#region Private Methods

		private async Task<Uri> GetThumbnailUrlAsync(string fileId, string folder, string fileName)
		{
			var thumbnailAbsoluteUri = new UriBuilder(await GetRootBlobContainerUrlAsync(fileId).ConfigureAwait(false));

			// Trimming trailing slashes makes each appended part add exactly one separator, so
			// "/c/f/" becomes "/c/f" and then "/c/f/small/a.png".
			var pathBuilder = new StringBuilder(thumbnailAbsoluteUri.Path.TrimEnd('/'));

			// if the folder is empty (null or "") append nothing. Otherwise, append the folder prefixed
			// and postfixed with a forward slash
			if (!string.IsNullOrWhiteSpace(folder))
			{
				// Whitespace-only folders are skipped as well.
				pathBuilder.Append('/').Append(folder);
			}

			// append a forward slash prefix to the fileName
			pathBuilder.Append('/').Append(fileName);

			// A null fileName appends nothing, which leaves the path ending in '/'.
			thumbnailAbsoluteUri.Path = pathBuilder.ToString();

			return thumbnailAbsoluteUri.Uri;
		}

		private async Task<string> GetRootBlobContainerUrlAsync(string fileId)
		{
			var metadata = await _fileMetadataApi.GetAsync(fileId).ConfigureAwait(false);
			var containerUri = metadata.ContentUrl;

			if (!string.IsNullOrWhiteSpace(containerUri.Query))
			{
				// Use the uri without shared access policy query params
				containerUri = new Uri(containerUri.AbsoluteUri.Replace(containerUri.Query, string.Empty));
			}

			return containerUri.AbsoluteUri.Remove(containerUri.AbsoluteUri.Length - containerUri.Segments.Last().Length);
		}

		#endregion
	}
}
