/*
 * Stand-in for the file metadata service (005 FileMetadataApi, base + api/v5/) and the thumbnail
 * service (005 ThumbnailApi, POST base + api/v2/), both on the files of the StorageService. Metadata
 * entries are set by name; "xmp" reads the named XMP file's XML and takes each leaf value under the
 * name of its property. A thumbnail request adds a blob per thumbnail under the file's container;
 * there is no renderer, so each thumbnail blob holds the file's content unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class MetadataService : IService
    {
        private const string RdfNamespace = "http://www.w3.org/1999/02/22-rdf-syntax-ns#";
        private readonly StorageService _storage;

        public MetadataService(StorageService storage)
        {
            _storage = storage;
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var thumbnails = request.HttpMethod == "POST" && Regex.IsMatch(request.Url.AbsolutePath, "^/(?:.*/)?api/v2/$");
            var match = Regex.Match(request.Url.AbsolutePath, "^/(?:.*/)?api/v5/([^/]+)(?:/(metadata|xmp))?$");
            if (!thumbnails && !match.Success)
            {
                return false;
            }
            var body = request.HasEntityBody ? JToken.Parse(LocalServer.Body(context)) : null;
            if (thumbnails)
            {
                return Thumbnails(context, body);
            }
            var id = match.Groups[1].Value;
            var action = match.Groups[2].Value;
            if (request.HttpMethod == "POST" && id == "batchQuery")
            {
                var results = ((string)body?["Ids"] ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(fileId => _storage.With(fileId, file => file == null
                        ? new JObject { ["Result"] = null, ["StatusCode"] = 404 }
                        : new JObject { ["Result"] = Describe(context, file), ["StatusCode"] = 200 }));
                return LocalServer.Reply(context, 200, new JArray(results).ToString(Formatting.None));
            }
            // Only the presence of an Authorization header is checked, and any value passes. POST
            // batchQuery is answered before this check, so it needs no header.
            if (request.HttpMethod != "GET" && request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var status = 404;
            var error = "file not found";
            var answer = _storage.With(id, file =>
            {
                if (file == null)
                {
                    return null;
                }
                if (request.HttpMethod == "GET" && action == "")
                {
                    return Describe(context, file).ToString(Formatting.None);
                }
                if (request.HttpMethod == "PUT" && action == "metadata")
                {
                    foreach (var entry in (JArray)body)
                    {
                        Set(file, (string)entry["Name"], (string)entry["Value"]);
                    }
                    return "";
                }
                if (request.HttpMethod == "PUT" && action == "xmp")
                {
                    var xmp = _storage.With((string)body?["XmpId"], xmpFile => xmpFile?.Content);
                    if (xmp == null)
                    {
                        status = 422;
                        error = "xmp file not found";
                        return null;
                    }
                    foreach (var leaf in XDocument.Parse(Encoding.UTF8.GetString(xmp)).Descendants().Where(e => !e.HasElements && e.Value.Trim() != ""))
                    {
                        var property = leaf.AncestorsAndSelf().First(e => e.Name.NamespaceName != RdfNamespace);
                        Set(file, property.Name.LocalName, leaf.Value.Trim());
                    }
                    return "";
                }
                status = 405;
                error = "method not allowed";
                return null;
            });
            return answer != null
                ? LocalServer.Reply(context, 200, answer)
                : LocalServer.Reply(context, status, JsonConvert.SerializeObject(new { error }));
        }

        private bool Thumbnails(HttpListenerContext context, JToken body)
        {
            if (context.Request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var made = _storage.With((string)body?["FileId"], file =>
            {
                var source = _storage.With((string)body["SourceFileId"] ?? file?.Id, sourceFile => sourceFile?.Content);
                if (file == null || source == null)
                {
                    return false;
                }
                foreach (var thumbnail in (JArray)body["Thumbnails"] ?? new JArray())
                {
                    var folder = (string)thumbnail["Folder"];
                    var path = (string.IsNullOrWhiteSpace(folder) ? "" : folder + "/") + (string)thumbnail["FileName"];
                    file.Blobs[path] = source;
                    file.Thumbnails.Add(new JObject
                    {
                        ["url"] = StorageService.Root(context) + "blobs/" + file.Id + "/" + path,
                        ["FileId"] = file.Id,
                        ["FileName"] = thumbnail["FileName"],
                        ["Folder"] = folder,
                        ["TimeOffsetInSeconds"] = thumbnail["TimeOffsetInSeconds"],
                        ["MinDimension"] = (int?)thumbnail["MinDimension"] ?? 0
                    });
                }
                return true;
            });
            return made ? LocalServer.Reply(context, 200, "") : LocalServer.Reply(context, 404, "{\"error\":\"file not found\"}");
        }

        private static JObject Describe(HttpListenerContext context, StorageService.StoredFile file)
        {
            return new JObject
            {
                ["Id"] = file.Id,
                ["IsReady"] = file.Content != null,
                ["UploadDateTime"] = file.Created,
                ["ViewCount"] = 0,
                ["ContentUrl"] = file.Content == null ? null : StorageService.ContentUrl(context, file),
                ["SourceUrl"] = file.SourceUrl,
                ["Metadata"] = new JArray(file.Metadata.Select(m => new JObject { ["Name"] = m.Key, ["Value"] = m.Value })),
                ["Thumbnails"] = new JArray(file.Thumbnails)
            };
        }

        private static void Set(StorageService.StoredFile file, string name, string value)
        {
            file.Metadata.RemoveAll(m => m.Key == name);
            file.Metadata.Add(new KeyValuePair<string, string>(name, value));
        }
    }
}
