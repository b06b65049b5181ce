/*
 * Tests the storage APIs against the local storage and metadata services: chunked upload, retries,
 * completion, supporting files, URL import, copy, expiry, ownership, deletion, processing,
 * metadata and thumbnails. Most tests upload a short UTF-8 text through UploadAsync, act on the
 * returned FileId, and then check the stored bytes by fetching the content URI with the fixture's
 * plain HttpClient. Client builds a fresh StorageClient on the fixture's token provider and base
 * URL. A test can pass its own HttpClient and retry prompt, as the retry test does with a handler
 * that fails PUT requests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using ObsaDex.CloudServices.Api.Apis.Exceptions;
using ObsaDex.CloudServices.Api.Apis.Upload;
using ObsaDex.CloudServices.Api.Clients.Upload;
using ObsaDex.CloudServices.Api.Models;
using ObsaDex.CloudServices.Api.SystemWrapper;
using Xunit;

namespace ObsaDex.CloudServices.Api.Tests
{
    /// <summary>
    /// StorageClient, ObsaDexStorageApi, FileMetadataApi and ThumbnailApi against the storage stand-in.
    /// </summary>
    public class StorageTests : IClassFixture<CloudServices>
    {
        private readonly CloudServices _services;

        public StorageTests(CloudServices services)
        {
            _services = services;
        }

        /// <summary>
        /// When no HttpClient is passed, the fixture's shared one is used. The retry prompt is
        /// handed on as given, null included.
        /// </summary>
        private StorageClient Client(HttpClient httpClient = null, IRetryPrompt retryPrompt = null)
        {
            return new StorageClient(httpClient ?? _services.Http, _services.TokenProvider, _services.BaseUrl, retryPrompt);
        }

        private async Task<FileMetadata> UploadAsync(string text, string fileName = "note.txt")
        {
            return await Client().UploadAndCompleteAsync(new MemoryStream(Encoding.UTF8.GetBytes(text)), fileName);
        }

        /// <summary>
        /// Reads the content URI directly over HTTP, without the storage client, so the check
        /// covers exactly what the service serves at that address.
        /// </summary>
        private async Task<string> DownloadAsync(Uri contentUri)
        {
            return Encoding.UTF8.GetString(await _services.Http.GetByteArrayAsync(contentUri));
        }

        [Fact]
        public async Task UploadAndComplete_SendsChunksInBatchesReportsProgressAndJoinsTheFile()
        {
            var client = Client();
            // With 4-byte chunks sent 2 per request, the 10 bytes "0123456789" become chunks of 4,
            // 4 and 2 bytes in two requests. Progress is therefore reported as 0 before sending, 8
            // after the first request and 10 after the second.
            client.ChunkSize = 4;
            client.ChunksPerRequest = 2;
            var progress = new List<long>();
            string completed = null;
            client.UploadProgressChanged += (s, e) => progress.Add(e.BytesSent);
            client.UploadCompleted += (s, e) => completed = e.FileName;

            var metadata = await client.UploadAndCompleteAsync(new MemoryStream(Encoding.UTF8.GetBytes("0123456789")), "digits.txt");

            Assert.Equal(new long[] { 0, 8, 10 }, progress);
            Assert.Equal("digits.txt", completed);
            Assert.True(metadata.IsComplete);
            Assert.Equal("digits.txt", metadata.FileName);
            Assert.Equal(CloudServices.UserId, metadata.OwnerObsaDexId);
            Assert.Equal("0123456789", await DownloadAsync(metadata.ContentUri));
        }

        [Fact]
        public async Task UploadAndComplete_RetriesDroppedRequestsAndAsksBeforeGoingOn()
        {
            // The handler throws on the first five PUT requests. The prompt always answers yes,
            // and the test expects it to be asked exactly once before the upload goes through with
            // the right content.
            var dropping = new DroppingHandler { Drops = 5, InnerHandler = new HttpClientHandler() };
            var prompt = new CountingPrompt();

            var metadata = await Client(new HttpClient(dropping), prompt).UploadAndCompleteAsync(new MemoryStream(Encoding.UTF8.GetBytes("retried")), "r.txt");

            Assert.Equal(1, prompt.Asked);
            Assert.Equal("retried", await DownloadAsync(metadata.ContentUri));
        }

        [Fact]
        public async Task Complete_WithChunksNotUploaded_ThrowsMissingChunks()
        {
            var client = Client();
            var upload = await client.NewUploadAsync("empty.txt");
            // Calculate(6) with 4-byte chunks yields chunk 0 of 4 bytes and chunk 1 of 2 bytes.
            // Nothing was uploaded for this file, so completing it reports both chunks as missing.
            var expected = new ExpectedChunkCalculator(4).Calculate(6);

            var error = await Assert.ThrowsAsync<MissingChunksException>(() => client.CompleteAsync("empty.txt", upload.FileId, expected));
            Assert.Equal(new long[] { 0, 1 }, error.MissingChunks.Select(c => c.Index));
            Assert.Equal(new[] { 4, 2 }, error.MissingChunks.Select(c => c.SizeInBytes));
        }

        [Fact]
        public async Task UploadSupportingFile_FromDiskUnderTheParent()
        {
            var parent = await UploadAsync("video");
            // The supporting file is read from disk, so its stored name is the temp file's name. A
            // path that does not exist makes the upload throw FileNotFoundException.
            var path = Path.GetTempFileName();
            File.WriteAllText(path, "<xmp/>");

            var metadata = await Client().UploadAndCompleteSupportingFileAsync(path, parent.FileId, SupportingFileType.Xmp, new FileWrap());

            Assert.True(metadata.IsComplete);
            Assert.Equal(Path.GetFileName(path), metadata.FileName);
            Assert.Equal("<xmp/>", await DownloadAsync(metadata.ContentUri));
            await Assert.ThrowsAsync<FileNotFoundException>(() => Client().UploadAndCompleteSupportingFileAsync(path + ".gone", parent.FileId, SupportingFileType.Xmp, new FileWrap()));
        }

        [Fact]
        public async Task CreateFileFromUrl_StoresWhatTheUrlServes()
        {
            var source = await UploadAsync("from the web");

            // The service fetches the source file's content URI itself and records that URI as
            // SourceUri on the new file. A string that is not a URL throws ArgumentException.
            var id = await Client().CreateFileFromUrlAsync(source.ContentUri.AbsoluteUri, "copy.txt", "text/plain");

            var metadata = await Client().GetFileMetadataAsync(id);
            Assert.Equal(source.ContentUri, metadata.SourceUri);
            Assert.Equal("from the web", await DownloadAsync(metadata.ContentUri));
            await Assert.ThrowsAsync<ArgumentException>(() => Client().CreateFileFromUrlAsync("not a url"));
        }

        [Fact]
        public async Task CopyFile_MakesANewFileWithTheSameContent()
        {
            var source = await UploadAsync("copied");

            var id = await Client().CopyFileAsync(source.FileId);

            Assert.NotEqual(source.FileId, id);
            Assert.Equal("copied", await DownloadAsync((await Client().GetFileMetadataAsync(id)).ContentUri));
        }

        [Fact]
        public async Task GetFileMetadata_WithExpiryTime_SendsItInUtcFormat()
        {
            var file = await UploadAsync("expiring");

            // The DateTime has no Kind set. The assertion checks that the se parameter carries the
            // same clock time with a Z suffix and percent-encoded colons.
            var metadata = await Client().GetFileMetadataAsync(file.FileId, new DateTime(2030, 1, 2, 3, 4, 5));

            Assert.Contains("se=2030-01-02T03%3A04%3A05Z", metadata.ContentUri.AbsoluteUri);
        }

        [Fact]
        public async Task ChangeFileOwner_ReturnsTheNewOwner()
        {
            var file = await UploadAsync("owned");

            var metadata = await Client().ChangeFileOwnerAsync(file.FileId, "user-2");

            Assert.Equal("user-2", metadata.OwnerObsaDexId);
            Assert.Equal("user-2", (await Client().GetFileMetadataAsync(file.FileId)).OwnerObsaDexId);
        }

        [Fact]
        public async Task DeleteFile_ThenTheFileIsGone()
        {
            var file = await UploadAsync("deleted");

            await Client().DeleteFileAsync(file.FileId);

            // Once a file is deleted, asking for its metadata throws InvalidCloudFileException.
            await Assert.ThrowsAsync<InvalidCloudFileException>(() => Client().GetFileMetadataAsync(file.FileId));
        }

        [Fact]
        public async Task ProcessFile_HandsTheValuesToTheService()
        {
            var file = await UploadAsync("processed");
            // The processing values come back as metadata named after the action and the key, so
            // transcode with format=mp4 appears as "transcode.format" = "mp4" when read through
            // FileMetadataApi.
            var api = ApiFactory.GetObsaDexStorageApiWithoutThreading(_services.TokenProvider, _services.BaseUrl, _services.Http);

            await api.ProcessFileAsync(file.FileId, "transcode", new Dictionary<string, string> { ["format"] = "mp4" });

            var metadata = await new FileMetadataApi(_services.TokenProvider, new Uri(_services.BaseUrl), _services.Http).GetAsync(file.FileId);
            Assert.Contains(metadata.Metadata, m => m.Name == "transcode.format" && m.Value == "mp4");
        }

        [Fact]
        public async Task FileMetadataApi_SetsGetsBatchesAndReadsXmp()
        {
            var file = await UploadAsync("media");
            // The second upload is an XMP document. UpdateFromXmpAsync reads its title into the
            // first file's metadata as an entry named "title" with the value "Holiday".
            var xmp = await UploadAsync("<x:xmpmeta xmlns:x='adobe:ns:meta/'><rdf:RDF xmlns:rdf='http://www.w3.org/1999/02/22-rdf-syntax-ns#'><rdf:Description xmlns:dc='http://purl.org/dc/elements/1.1/'><dc:title><rdf:Alt><rdf:li>Holiday</rdf:li></rdf:Alt></dc:title></rdf:Description></rdf:RDF></x:xmpmeta>", "media.xmp");
            var api = new FileMetadataApi(_services.TokenProvider, new Uri(_services.BaseUrl), _services.Http);

            await api.SetAsync(file.FileId, new MetadataEntry { Name = "Title", Value = "Draft" });
            await api.UpdateFromXmpAsync(file.FileId, xmp.FileId);
            var metadata = await api.GetAsync(file.FileId);
            // A batch get that includes an unknown id returns only the known file, whereas a
            // single get of the unknown id throws IdNotFoundException.
            var batch = await api.GetAsync(new[] { file.FileId, "missing" });

            Assert.True(metadata.IsReady);
            Assert.Contains(metadata.Metadata, m => m.Name == "Title" && m.Value == "Draft");
            Assert.Contains(metadata.Metadata, m => m.Name == "title" && m.Value == "Holiday");
            Assert.Equal(new[] { file.FileId }, batch.Select(m => m.Id));
            await Assert.ThrowsAsync<IdNotFoundException>(() => api.GetAsync("missing"));
        }

        [Fact]
        public async Task Thumbnails_AreCreatedBesideTheFileAndReportReady()
        {
            var file = await UploadAsync("image");
            // The assertions expect thumbnail URLs built as base URL + "blobs/" + file id, then
            // the Folder segment when one is set, then the file name.
            var api = new ThumbnailApi(new Uri(_services.BaseUrl), new Uri(_services.BaseUrl), _services.TokenProvider, _services.Http);

            var thumbnails = (await api.CreateThumbnailsAsync(file.FileId, new[] { new ThumbnailRequestInfo("small.png") { Folder = "thumbs" }, new ThumbnailRequestInfo("large.png") })).ToList();
            // Getting a thumbnail that was never requested still returns an object, but its
            // IsReadyAsync reports false.
            var notMade = await api.GetThumbnailAsync(file.FileId, "thumbs", "none.png");

            Assert.Equal(_services.BaseUrl + "blobs/" + file.FileId + "/thumbs/small.png", thumbnails[0].Url);
            Assert.Equal(_services.BaseUrl + "blobs/" + file.FileId + "/large.png", thumbnails[1].Url);
            Assert.True(await thumbnails[0].IsReadyAsync(_services.Http));
            Assert.False(await notMade.IsReadyAsync(_services.Http));
            await Assert.ThrowsAsync<IdNotFoundException>(() => api.CreateThumbnailAsync("missing", new ThumbnailRequestInfo("x.png")));
        }

        [Fact]
        public async Task StorageClientFactory_CreatesClientsOnTheGivenService()
        {
            // The factory binds the service URL and HttpClient once. Each Create call adds a token
            // provider and a config, here one that sets SharedStorageId.
            var client = new StorageClientFactory(_services.BaseUrl, _services.Http).Create(_services.TokenProvider, new StorageClientConfig { SharedStorageId = "team" });

            var metadata = await client.UploadAndCompleteAsync(new MemoryStream(Encoding.UTF8.GetBytes("made")), "f.txt");

            Assert.Equal("made", await DownloadAsync(metadata.ContentUri));
        }

        /// <summary>
        /// Drops is decremented atomically on each PUT, and the request throws while the
        /// decremented value is still zero or more. Drops = 5 therefore fails exactly the first
        /// five PUTs, and every other request reaches the inner handler.
        /// </summary>
        private sealed class DroppingHandler : DelegatingHandler
        {
            public int Drops;

            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
            {
                if (request.Method == HttpMethod.Put && Interlocked.Decrement(ref Drops) >= 0)
                {
                    throw new HttpRequestException("The connection was dropped.");
                }
                return base.SendAsync(request, cancellationToken);
            }
        }

        private sealed class CountingPrompt : IRetryPrompt
        {
            public int Asked;

            /// <summary>
            /// Counts each time StorageClient asks whether to keep retrying, and always answers
            /// yes.
            /// </summary>
            public bool ShouldKeepRetrying()
            {
                Asked++;
                return true;
            }
        }
    }
}
