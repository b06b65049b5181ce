/*
 * Stand-in for the presentation service's folders (005 FolderApi, base + api/v1/folder/). Each user
 * has a root folder, made on first use; POST [parentHash] with {"ObsaDexId","Name"} makes a folder
 * (under the user's root when no parent is named; 404 for an unknown parent), GET root?userId=
 * answers the root (400 without a user). Folders are {"Hash","Name"}.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class FolderService : IService
    {
        private readonly Dictionary<string, Folder> _folders = new Dictionary<string, Folder>();
        private readonly Dictionary<string, Folder> _roots = new Dictionary<string, Folder>();

        private sealed class Folder
        {
            public string Hash;
            public string Name;
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            var match = Regex.Match(request.Url.AbsolutePath, "^/(?:.*/)?api/v1/folder/([^/]*)$");
            if (!match.Success)
            {
                return false;
            }
            if (request.Headers["Authorization"] == null)
            {
                return LocalServer.Reply(context, 401, "{\"error\":\"unauthorized\"}");
            }
            var hash = match.Groups[1].Value;
            lock (_folders)
            {
                if (request.HttpMethod == "GET" && hash == "root")
                {
                    var user = request.QueryString["userId"];
                    return string.IsNullOrEmpty(user) ? LocalServer.Reply(context, 400, "{\"error\":\"userId is required\"}") : Reply(context, Root(user));
                }
                if (request.HttpMethod == "POST")
                {
                    var body = JObject.Parse(LocalServer.Body(context));
                    var owner = (string)body["ObsaDexId"];
                    Folder parent;
                    if (hash == "" ? string.IsNullOrEmpty(owner) : !_folders.TryGetValue(hash, out parent))
                    {
                        return LocalServer.Reply(context, hash == "" ? 400 : 404, "{\"error\":\"parent folder not found\"}");
                    }
                    var folder = new Folder { Hash = Guid.NewGuid().ToString("N").Substring(0, 12), Name = (string)body["Name"] };
                    _folders[folder.Hash] = folder;
                    return Reply(context, folder);
                }
            }
            return LocalServer.Reply(context, 405, "{\"error\":\"method_not_allowed\"}");
        }

        private Folder Root(string user)
        {
            Folder root;
            if (!_roots.TryGetValue(user, out root))
            {
                _roots[user] = root = new Folder { Hash = Guid.NewGuid().ToString("N").Substring(0, 12), Name = "root" };
                _folders[root.Hash] = root;
            }
            return root;
        }

        private static bool Reply(HttpListenerContext context, Folder folder)
        {
            return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { folder.Hash, folder.Name }));
        }
    }
}
