/*
 * Wraps a cloud file storage REST service rooted at the fixed path /v6/files/ on the configured
 * host. Methods post new-file requests that return a NewResult, put chunk data against a file id,
 * and post to {id}/complete with the expected chunk list. Other methods read metadata, change the
 * owner, trigger processing or delete a file by id. Every call authorizes through the shared
 * access token provider and sends through the shared HttpClient. HTTP failures are turned into
 * typed exceptions by TranslateException, and a 409 that lists missing chunks surfaces as
 * MissingChunksException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Errors;
using ObsaDex.CloudServices.Api.Apis.Exceptions;
using ObsaDex.CloudServices.Api.MultiplexingHint;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.Api.Microsoft.Rest;
using ObsaDex.CloudServices.Api.SystemExtensions;
using ObsaDex.CloudServices.Api.SystemWrapper;
using ObsaDex.CloudServices.OAuthAccessTokenProvider;
#pragma warning disable CS1591

namespace ObsaDex.CloudServices.Api.Apis.Upload
{
	/// <summary>
	/// Api to manage Obsadex storage files
	/// </summary>
	public class ObsaDexStorageApi : IObsaDexStorageApi
	{
		private readonly Uri _storageApiBaseUrl;
		private readonly IOauth2AccessTokenProvider _accessTokenProvider;
		/// <summary>
		/// Can be replaced through the HttpClient property, whose setter rejects null; most calls
		/// go through the property, but both chunk uploads read this field directly.
		/// </summary>
		private HttpClient _httpClient;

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

		public ObsaDexStorageApi(IOauth2AccessTokenProvider oauth2AccessTokenProvider, string storageApiBaseUrl, HttpClient httpClient)
		{
			_storageApiBaseUrl = new Uri(new Uri(storageApiBaseUrl), "/v6/files/");
			_accessTokenProvider = oauth2AccessTokenProvider;
			_httpClient = httpClient;
		}

		public async Task<NewResult> NewUploadAsync(NewUploadDetails newUploadDetails)
		{
			if (newUploadDetails == null)
			{
				throw new ArgumentNullException(nameof(newUploadDetails));
			}

			var endpointBaseUri = _storageApiBaseUrl;
			// The post goes to files/{ParentId}/{SupportingFileType} only when both are non-blank,
			// and to the files root if either is missing; for example, ParentId "p1" with type
			// "thumb" targets .../v6/files/p1/thumb.
			if (!string.IsNullOrWhiteSpace(newUploadDetails.ParentId)
				&& !string.IsNullOrWhiteSpace(newUploadDetails.SupportingFileType))
			{
				endpointBaseUri = new Uri(_storageApiBaseUrl, $"{newUploadDetails.ParentId}/{newUploadDetails.SupportingFileType}");
			}

			var body = new
			{
				newUploadDetails.FileName,
				newUploadDetails.SharedStorageId,
			};

			// Holds zero or one header, depending on whether a hint is given; ToList runs the
			// iterator once, before the request.
			var multiplexingHintHeaders = GetMultiplexingHintHeader(newUploadDetails.MultiplexingHint).ToList();
			// The result is disposed when the method returns, after Body has been taken from it.
			using var result = await HttpClient.ExecuteRequestAsync<NewResult>(
				endpointBaseUri,
				HttpMethod.Post,
				body,
				_accessTokenProvider,
				multiplexingHintHeaders,
				translateException: TranslateException).ConfigureAwait(false);
			return result.Body;
		}

		public async Task<NewResult> NewUploadFromUrlAsync(NewUploadFromUrlDetails newUploadDetails)
		{
			// Posts to the files root with no parent routing; instead of a shared storage id, the
			// body carries the source URL, the content type and the name.
			var endpointBaseUri = _storageApiBaseUrl;
			var body = new
			{
				newUploadDetails.FileUrl,
				newUploadDetails.ContentType,
				newUploadDetails.FileName,
			};

			var multiplexingHintHeaders = GetMultiplexingHintHeader(newUploadDetails.MultiplexingHint).ToList();
			using var result = await HttpClient.ExecuteRequestAsync<NewResult>(
				endpointBaseUri,
				HttpMethod.Post,
				body,
				_accessTokenProvider,
				multiplexingHintHeaders,
				translateException: TranslateException).ConfigureAwait(false);
			return result.Body;
		}

		public async Task<FileMetadata> ChangeFileOwnerAsync(string fileId, string newObsaDexId)
		{
			if (string.IsNullOrWhiteSpace(fileId))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(fileId));
			}

			if (string.IsNullOrWhiteSpace(newObsaDexId))
			{
				throw new ArgumentException("NewObsaDexId cannot be null or whitespace.", nameof(newObsaDexId));
			}

			// PUT on files/{fileId}, with the file id repeated in the body.
			var uri = new Uri(_storageApiBaseUrl, fileId);

			// Body requires a user_id parameter rather than a obsadexId
			var body = new
			{
				id = fileId,
				user_id = newObsaDexId,
			};

			using var result = await HttpClient.ExecuteRequestAsync<FileMetadata>(
				uri,
				HttpMethod.Put,
				body,
				_accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
			return result.Body;
		}

		public async Task ProcessFileAsync(string id, string type, IDictionary<string, string> values)
		{
			if(string.IsNullOrWhiteSpace(id))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(id));
			}

			// The id is appended as a relative segment, so "abc" targets .../v6/files/abc/process;
			// type and values are sent as given, with no checks.
			var fullUri = new Uri(_storageApiBaseUrl, id + "/process");
			var body = new
			{
				type = type,
				values = values
			};

			await HttpClient.ExecuteRequestAsync(
				fullUri,
				HttpMethod.Post,
				body,
				_accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
		}

		public async Task UploadFileChunkAsync(string id, long chunkIndex, IReadOnlyStreamWrap stream, int sizeInBytes)
		{
			if(string.IsNullOrWhiteSpace(id))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(id));
			}

			// The chunk index goes into a chunkIndex query parameter and also into the part name,
			// so index 3 gives the name "chunkData.3".
			var fullUri = new Uri(_storageApiBaseUrl, id).AddQueryString("chunkIndex", chunkIndex.ToString());

			// Takes sizeInBytes bytes from the stream's current position, so the caller must
			// position the stream at the start of the chunk and pass that chunk's exact length.
			var data = new byte[sizeInBytes];
			stream.Read(data, 0, sizeInBytes);

			var files = new List<(string, string, object)>
			{
				(string.Format("chunkData.{0}", chunkIndex), "chunkData", data)
			};

			await _httpClient.ExecuteFileUploadRequestAsync(
				fullUri,
				HttpMethod.Put,
				files,
				_accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
		}

		public async Task UploadFileChunkMultipleAsync(string id, IDictionary<ChunkMetadata, IReadOnlyStreamWrap> chunks)
		{
			if(string.IsNullOrWhiteSpace(id))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(id));
			}

			// Unlike UploadFileChunkAsync, no chunkIndex query is added; each chunk's index
			// travels only in its part name.
			var requestUri = new Uri(_storageApiBaseUrl, id);

			try
			{
				// Builds a single multipart PUT holding every chunk in the dictionary and sends it
				// straight through _httpClient rather than through the extension helpers.
				using(var multipartContent = new MultipartFormDataContent())
				{
					foreach(var c in chunks)
					{
						var chunkName = string.Format("chunkData.{0}", c.Key.Index);

						var chunkSize = c.Key.SizeInBytes;
						var data = new byte[chunkSize];
						// Each chunk reads its SizeInBytes from its own stream's current position;
						// the parts follow the dictionary's enumeration order.
						c.Value.Read(data, 0, chunkSize);

						// The form field name is "chunkData.{Index}" and the file name is
						// "chunkData", so index 2 gives the field "chunkData.2".
						multipartContent.Add(new ByteArrayContent(data), chunkName, "chunkData");
					}

					using(var request = new HttpRequestMessage(HttpMethod.Put, requestUri))
					{
						request.Content = multipartContent;

						// Authorization headers are fetched and copied onto the request here,
						// because no helper adds them on this path.
						var headers = await _accessTokenProvider.GetAuthorizationHeadersAsync().ConfigureAwait(false);
						headers.PopulateRequestHeaders(request);

						using(var response = await _httpClient.SendAsync(request).ConfigureAwait(false))
						{
							// The body is read before the status check, so a failed response can
							// carry it into the exception.
							var responseContent = response.Content != null
								? await response.Content.ReadAsStringAsync().ConfigureAwait(false)
								: string.Empty;

							if(!response.IsSuccessStatusCode)
							{
								// The request wrapper gets placeholder text in place of the binary
								// chunks, so the exception does not hold the chunk bytes as
								// request content.
								throw new HttpOperationException($"Operation returned an invalid status code '{response.StatusCode}'")
								{
									Request = new HttpRequestMessageWrapper(request, "chunk data multipart content (excluded)"),
									Response = new HttpResponseMessageWrapper(response, responseContent),
								};
							}
						}
					}
				}
			}
			catch(HttpOperationException ex)
			{
				// Catches the exception thrown above, and any other HttpOperationException from
				// the block, and maps it by status code.
				throw TranslateException(ex);
			}
		}

		/// <inheritdoc/>
		public Task<FileMetadata> GetFileMetadataAsync(string fileId)
		{
			return GetFileMetadataInternalAsync(fileId);
		}

		/// <inheritdoc/>
		public Task<FileMetadata> GetFileMetadataAsync(string fileId, DateTime expiryTime)
		{
			return GetFileMetadataInternalAsync(fileId, expiryTime);
		}

		private async Task<FileMetadata> GetFileMetadataInternalAsync(string fileId, DateTime? expiryTime = null)
		{
			if(string.IsNullOrWhiteSpace(fileId))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(fileId));
			}

			var uri = new Uri(_storageApiBaseUrl, fileId);

			if(expiryTime != null)
			{
				// The quoted literals keep the separators fixed, giving the form
				// yyyy-MM-ddTHH:mm:ssZ with no fractional seconds.
				const string timeFormat = "yyyy'-'MM'-'dd'T'HH':'mm':'ss'Z'";
				// Local times are converted to UTC, while Utc and Unspecified values are used
				// unchanged; because the format appends a literal Z, an Unspecified value is sent
				// as if it were already UTC.
				var expiryUtc = expiryTime.Value.Kind == DateTimeKind.Local ? expiryTime.Value.ToUniversalTime() : expiryTime.Value;
				uri = uri.AddQueryString("expiryTime", expiryUtc.ToString(timeFormat));
			}

			using var result = await HttpClient.ExecuteRequestAsync<FileMetadata>(
				uri,
				HttpMethod.Get,
				accessTokenProvider: _accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
			return result.Body;
		}

		/// <inheritdoc/>
		public async Task CompleteAsync(string id, List<ChunkMetadata> expectedChunks, ConflictHandlingMode conflictHandlingMode)
		{
			if(string.IsNullOrWhiteSpace(id))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(id));
			}

			// POST to files/{id}/complete; if the service answers 409 with a missing-chunks list,
			// TranslateException raises MissingChunksException carrying that list.
			var fullUri = new Uri(_storageApiBaseUrl, id + "/complete");
			var body = new
			{
				ExpectedChunks = expectedChunks,
				ConflictHandlingMode = conflictHandlingMode,
			};

			await HttpClient.ExecuteRequestAsync(
				fullUri,
				HttpMethod.Post,
				body,
				_accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
		}

		/// <inheritdoc/>
		public async Task<NewResult> CopyFileAsync(CopyFileDetails copyFileDetails)
		{
			if (string.IsNullOrWhiteSpace(copyFileDetails.ExistingFileId))
			{
				throw new ArgumentException("ExistingFileId cannot be null or whitespace.");
			}

			// Copies are requested on the files root, like new uploads, with only the source id in
			// the body plus the optional multiplexing header.
			var endpointBaseUri = _storageApiBaseUrl;
			var body = new
				{
					ExistingFileId = copyFileDetails.ExistingFileId
				};

			var multiplexingHintHeaders = GetMultiplexingHintHeader(copyFileDetails.MultiplexingHint).ToList();
			using var result = await HttpClient.ExecuteRequestAsync<NewResult>(
				endpointBaseUri,
				HttpMethod.Post,
				body,
				_accessTokenProvider,
				multiplexingHintHeaders,
				translateException: TranslateException).ConfigureAwait(false);
			return result.Body;
		}

		/// <inheritdoc/>
		public async Task DeleteFileAsync(string fileId)
		{
			if (string.IsNullOrWhiteSpace(fileId))
			{
				throw new ArgumentException("FileId cannot be null or whitespace.", nameof(fileId));
			}

			var uri = new Uri(_storageApiBaseUrl, fileId);

			await HttpClient.ExecuteRequestAsync(
				uri,
				HttpMethod.Delete,
				accessTokenProvider: _accessTokenProvider,
				translateException: TranslateException).ConfigureAwait(false);
		}

		/// <summary>
		/// A lazy iterator that yields one (name, value) pair when a hint is given and nothing when
		/// it is null.
		/// </summary>
		private IEnumerable<(string name, string value)> GetMultiplexingHintHeader(IMultiplexingHint multiplexingHint)
		{
			if (multiplexingHint != null)
			{
				yield return (name: multiplexingHint.GetName(), value: multiplexingHint.GetValue());
			}
		}

		/// <summary>
		/// Picks the exception type from the status code and wraps the raw response body with the
		/// original exception as inner; callers throw whatever is returned.
		/// </summary>
		private static Exception TranslateException(HttpOperationException ex)
		{
			switch (ex.Response.StatusCode)
			{
				case HttpStatusCode.Conflict:
					// A 409 body is parsed as MissingChunksResponse; if it has no MissingChunks
					// list, the conflict falls back to a StorageApiException with the raw body.
					var missingChunksResponse = SafeJsonConvert.DeserializeObject<MissingChunksResponse>(ex.Response.Content);
					if (missingChunksResponse?.MissingChunks == null)
					{
						return new StorageApiException(ex.Response.Content, ex);
					}
					// This branch throws instead of returning, yet the exception still reaches the
					// API method's caller with the original as inner.
					throw new MissingChunksException(ex.Message, ex, missingChunksResponse.MissingChunks);
				case HttpStatusCode.Unauthorized:
					return new UnauthorizedException(ex.Response.Content, ex);
				// 422 Unprocessable Entity, cast from its numeric value, maps to
				// RequestFormatException.
				case (HttpStatusCode)422:
					return new RequestFormatException(ex.Response.Content, ex);
				case HttpStatusCode.NotFound:
					return new InvalidCloudFileException(ex.Response.Content, ex);
				case HttpStatusCode.Forbidden:
					return new ForbiddenException(ex.Response.Content, ex);
				default:
					return new StorageApiException(ex.Response.Content, ex);
			}
		}
	}
}
#pragma warning restore CS1591
