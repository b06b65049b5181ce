/*
 * Stand-in for the cloud storage service (005 ObsaDexStorageApi) and its blob store. Files live in
 * memory: a new upload gets an id, chunk uploads (multipart parts named chunkData.{index}) are kept
 * per index, "complete" checks them against the expected chunk list (409 with the missing ones) and
 * joins them into the file's content, which is then served under /blobs/{id}/{fileName}. Uploads
 * from a URL download that URL, copies duplicate a file, the owner is the On-Behalf-Of user, and
 * "process" requests are kept as metadata entries "{type}.{key}". Routes: /v6/files/... and
 * GET|HEAD /blobs/{id}/{path}; the metadata and thumbnail routes (MetadataService) share these files.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class StorageService : IService
    {
        private readonly Dictionary<string, StoredFile> _files = new Dictionary<string, StoredFile>();

        public sealed class StoredFile
        {
            public string Id;
            public string Name;
            public string Owner;
            public string ParentId;
            public string SupportingType;
            public string SourceUrl;
            public DateTime Created = DateTime.UtcNow;
            public readonly Dictionary<long, byte[]> Chunks = new Dictionary<long, byte[]>();
            public byte[] Content;
            /// <summary>Blobs beside the content (thumbnails), by path under the file's container.</summary>
            public readonly Dictionary<string, byte[]> Blobs = new Dictionary<string, byte[]>();
            public readonly List<KeyValuePair<string, string>> Metadata = new List<KeyValuePair<string, string>>();
            public readonly List<JObject> Thumbnails = new List<JObject>();
        }

        /// <summary>Runs an action on a stored file under the store's lock; null when there is none.</summary>
        public T With<T>(string id, Func<StoredFile, T> action)
        {
            lock (_files)
            {
                StoredFile file;
                return action(id != null && _files.TryGetValue(id, out file) ? file : null);
            }
        }

        public static string ContentUrl(HttpListenerContext context, StoredFile file)
        {
            return Root(context) + "blobs/" + file.Id + "/" + Uri.EscapeDataString(file.Name ?? "content") + "?sig=" + file.Id.Substring(0, 8);
        }

        public static string Root(HttpListenerContext context)
        {
            return context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var path = request.Url.AbsolutePath;
            if (path.StartsWith("/blobs/", StringComparison.Ordinal) && (request.HttpMethod == "GET" || request.HttpMethod == "HEAD"))
            {
                return Blob(context, path.Substring("/blobs/".Length));
            }
            var match = Regex.Match(path, "^/v6/files/(?:([^/]+)(?:/([^/]+))?)?$");
            if (!match.Success)
            {
                return false;
            }
            if (request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var id = match.Groups[1].Success ? match.Groups[1].Value : null;
            var action = match.Groups[2].Success ? match.Groups[2].Value : null;
            var owner = request.Headers["On-Behalf-Of"];

            if (request.ContentType != null && request.ContentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            {
                var parts = Multipart(context);
                lock (_files)
                {
                    if (id == null || !_files.ContainsKey(id))
                    {
                        return NotFound(context);
                    }
                    foreach (var part in parts.Where(p => p.Key.StartsWith("chunkData.", StringComparison.Ordinal)))
                    {
                        _files[id].Chunks[long.Parse(part.Key.Substring("chunkData.".Length))] = part.Value;
                    }
                }
                return LocalServer.Reply(context, 200, "");
            }

            var body = request.HasEntityBody ? JToken.Parse(LocalServer.Body(context)) : null;
            byte[] downloaded = null;
            if (id == null && body?["FileUrl"] != null)
            {
                try
                {
                    downloaded = new WebClient().DownloadData((string)body["FileUrl"]);
                }
                catch (WebException e)
                {
                    return LocalServer.Reply(context, 422, JsonConvert.SerializeObject(new { error = e.Message }));
                }
            }
            lock (_files)
            {
                StoredFile file = null;
                if (id != null && !_files.TryGetValue(id, out file))
                {
                    return NotFound(context);
                }
                switch (request.HttpMethod + " " + (id == null ? "" : action == null ? "{id}" : action == "complete" || action == "process" ? action : "{type}"))
                {
                    case "POST ":
                        if (body?["ExistingFileId"] != null)
                        {
                            StoredFile existing;
                            if (!_files.TryGetValue((string)body["ExistingFileId"], out existing) || existing.Content == null)
                            {
                                return NotFound(context);
                            }
                            return Created(context, new StoredFile { Name = existing.Name, Owner = owner, Content = existing.Content, SourceUrl = existing.SourceUrl });
                        }
                        if (downloaded != null)
                        {
                            var name = (string)body["FileName"];
                            return Created(context, new StoredFile { Name = string.IsNullOrEmpty(name) ? Path.GetFileName(new Uri((string)body["FileUrl"]).AbsolutePath) : name, Owner = owner, Content = downloaded, SourceUrl = (string)body["FileUrl"] });
                        }
                        if (string.IsNullOrWhiteSpace((string)body?["FileName"]))
                        {
                            return LocalServer.Reply(context, 422, "{\"error\":\"FileName is required\"}");
                        }
                        return Created(context, new StoredFile { Name = (string)body["FileName"], Owner = owner });
                    case "POST {type}":
                        return Created(context, new StoredFile { Name = (string)body?["FileName"], Owner = owner ?? file.Owner, ParentId = id, SupportingType = action });
                    case "GET {id}":
                        return LocalServer.Reply(context, 200, Metadata(context, file).ToString(Formatting.None));
                    case "PUT {id}":
                        file.Owner = (string)body?["user_id"];
                        return LocalServer.Reply(context, 200, Metadata(context, file).ToString(Formatting.None));
                    case "DELETE {id}":
                        _files.Remove(id);
                        return LocalServer.Reply(context, 200, "");
                    case "POST process":
                        foreach (var value in ((JObject)body?["values"] ?? new JObject()).Properties())
                        {
                            file.Metadata.Add(new KeyValuePair<string, string>(body["type"] + "." + value.Name, (string)value.Value));
                        }
                        return LocalServer.Reply(context, 200, "");
                    case "POST complete":
                        var expected = ((JArray)body?["ExpectedChunks"] ?? new JArray()).Select(c => new { Index = (long)c["index"], Size = (int)c["sizeInBytes"] }).ToList();
                        var missing = expected.Where(c => !file.Chunks.ContainsKey(c.Index) || file.Chunks[c.Index].Length != c.Size).ToList();
                        if (missing.Count > 0)
                        {
                            return LocalServer.Reply(context, 409, JsonConvert.SerializeObject(new { missingChunks = missing.Select(c => new { index = c.Index, sizeInBytes = c.Size }) }));
                        }
                        file.Content = expected.OrderBy(c => c.Index).SelectMany(c => file.Chunks[c.Index]).ToArray();
                        file.Chunks.Clear();
                        return LocalServer.Reply(context, 200, "");
                }
            }
            return LocalServer.Reply(context, 405, "{\"error\":\"method_not_allowed\"}");
        }

        private bool Created(HttpListenerContext context, StoredFile file)
        {
            file.Id = Guid.NewGuid().ToString("N");
            _files[file.Id] = file;
            return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { fileId = file.Id, fileUri = Root(context) + "v6/files/" + file.Id }));
        }

        private static JObject Metadata(HttpListenerContext context, StoredFile file)
        {
            var contentUrl = file.Content == null ? null : ContentUrl(context, file);
            var expiry = context.Request.QueryString["expiryTime"];
            return JObject.FromObject(new
            {
                fileName = file.Name,
                fileId = file.Id,
                isComplete = file.Content != null,
                contentUri = contentUrl != null && expiry != null ? contentUrl + "&se=" + Uri.EscapeDataString(expiry) : contentUrl,
                sourceUri = file.SourceUrl,
                uploadedChunks = file.Chunks.Select(c => new { index = c.Key, sizeInBytes = c.Value.Length }),
                ownerObsaDexId = file.Owner
            });
        }

        private bool Blob(HttpListenerContext context, string path)
        {
            var slash = path.IndexOf('/');
            var blobPath = Uri.UnescapeDataString(path.Substring(slash + 1));
            var content = With(slash < 0 ? null : path.Substring(0, slash), file =>
            {
                if (file == null)
                {
                    return null;
                }
                byte[] blob;
                return blobPath == (file.Name ?? "content") ? file.Content : file.Blobs.TryGetValue(blobPath, out blob) ? blob : null;
            });
            return content == null ? NotFound(context) : LocalServer.Reply(context, 200, content, "application/octet-stream");
        }

        private static bool NotFound(HttpListenerContext context)
        {
            return LocalServer.Reply(context, 404, "{\"error\":\"file_not_found\"}");
        }

        /// <summary>The parts of a multipart/form-data body by their name.</summary>
        private static Dictionary<string, byte[]> Multipart(HttpListenerContext context)
        {
            var boundary = Encoding.ASCII.GetBytes("--" + Regex.Match(context.Request.ContentType, "boundary=\"?([^\";]+)").Groups[1].Value);
            byte[] body;
            using (var buffer = new MemoryStream())
            {
                context.Request.InputStream.CopyTo(buffer);
                body = buffer.ToArray();
            }
            var parts = new Dictionary<string, byte[]>();
            var start = IndexOf(body, boundary, 0);
            while (start >= 0)
            {
                var next = IndexOf(body, boundary, start + boundary.Length);
                var headerEnd = IndexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
                if (next < 0 || headerEnd < 0 || headerEnd > next)
                {
                    break;
                }
                var headers = Encoding.UTF8.GetString(body, start, headerEnd - start);
                var name = Regex.Match(headers, "name=\"?([^\";\r\n]+)").Groups[1].Value;
                var length = next - 2 - (headerEnd + 4);
                parts[name] = new byte[length];
                Buffer.BlockCopy(body, headerEnd + 4, parts[name], 0, length);
                start = next;
            }
            return parts;
        }

        private static int IndexOf(byte[] data, byte[] pattern, int from)
        {
            for (var i = from; i <= data.Length - pattern.Length; i++)
            {
                var j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j])
                {
                    j++;
                }
                if (j == pattern.Length)
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
