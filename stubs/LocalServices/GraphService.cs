/*
 * Stand-in for Microsoft Graph's OneDrive routes and the Microsoft sign-in that the OneDrive
 * plug-in calls, backed by a local folder (the drive). Sign-in: /common/v2.0/authorize sends the
 * browser straight back to redirect_uri with a new code; /common/v2.0/token trades such a code for
 * an access token; every /v1.0 route wants that token as Bearer. Drive items: /v1.0/me,
 * /v1.0/me/drive/root[:/path], /v1.0/me/drive/items/{id}[:/name | /children | /content],
 * POST /v1.0/me/drive/root/children (new folder). /content honours Range (206).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace LocalServices
{
    public sealed class GraphService : IService
    {
        private const string DrivePrefix = "/v1.0/me/drive/";
        private readonly string _root;
        private readonly HashSet<string> _codes = new HashSet<string>();
        private readonly HashSet<string> _tokens = new HashSet<string>();

        public GraphService(string root)
        {
            _root = Path.GetFullPath(root);
            Directory.CreateDirectory(_root);
        }

        public bool Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            if (path == "/common/v2.0/authorize")
            {
                var code = Issue(_codes);
                // Unlike Microsoft's sign-in, no page is shown and nothing is checked. The browser
                // is sent straight back with a fresh code. The code is appended as "?code=" even
                // when redirect_uri already has a query. The request's state parameter is not
                // echoed back, which Microsoft's sign-in does.
                context.Response.Redirect(context.Request.QueryString["redirect_uri"] + "?code=" + code);
                context.Response.Close();
                return true;
            }
            if (path == "/common/v2.0/token")
            {
                var form = HttpUtility.ParseQueryString(LocalServer.Body(context));
                // Redeeming only checks that the code was issued and not yet used. The client id,
                // secret, redirect_uri and any PKCE verifier in the form are ignored here, whereas
                // Microsoft's token endpoint checks them.
                if (!Redeem(form["code"]))
                {
                    return LocalServer.Reply(context, 400, "{\"error\":\"invalid_grant\"}");
                }
                // Tokens are random GUIDs, not JWTs. Although expires_in says 3600, a token stays
                // valid here for as long as this service object lives.
                return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { token_type = "Bearer", expires_in = 3600, access_token = Issue(_tokens) }));
            }
            if (!path.StartsWith("/v1.0/me", StringComparison.Ordinal))
            {
                return false;
            }
            var bearer = (context.Request.Headers["Authorization"] ?? "").Replace("Bearer ", "");
            lock (_tokens)
            {
                if (!_tokens.Contains(bearer))
                {
                    return LocalServer.Reply(context, 401, "{\"error\":{\"code\":\"InvalidAuthenticationToken\"}}");
                }
            }
            if (path == "/v1.0/me")
            {
                var email = Environment.UserName + "@localhost";
                return LocalServer.Reply(context, 200, JsonConvert.SerializeObject(new { mail = email, userPrincipalName = email }));
            }
            return path.StartsWith(DrivePrefix, StringComparison.Ordinal) && Drive(context, Uri.UnescapeDataString(path.Substring(DrivePrefix.Length)));
        }

        private bool Drive(HttpListenerContext context, string route)
        {
            string local;
            string rest;
            if (route == "root" || route.StartsWith("root/", StringComparison.Ordinal) || route.StartsWith("root:/", StringComparison.Ordinal))
            {
                local = _root;
                rest = route.Substring(4);
            }
            else if (route.StartsWith("items/", StringComparison.Ordinal))
            {
                // Unlike Graph's opaque ids, an id here is derived from the item's path (see
                // ToId), so renaming or moving an item changes its id.
                var id = route.Substring(6).Split('/', ':')[0];
                local = FromId(id);
                rest = route.Substring(6 + id.Length);
            }
            else
            {
                return false;
            }
            if (rest.StartsWith(":/", StringComparison.Ordinal))
            {
                local = local == null ? null : Path.Combine(local, rest.Substring(2).TrimEnd(':').Replace('/', Path.DirectorySeparatorChar));
                rest = "";
            }
            if (local == null || (!File.Exists(local) && !Directory.Exists(local)))
            {
                return LocalServer.Reply(context, 404, "{\"error\":{\"code\":\"itemNotFound\"}}");
            }

            var method = context.Request.HttpMethod;
            if (rest == "" && method == "GET")
            {
                return LocalServer.Reply(context, 200, Item(local).ToString());
            }
            if (rest == "/children" && method == "GET")
            {
                var children = Directory.EnumerateFileSystemEntries(local).OrderBy(entry => entry, StringComparer.OrdinalIgnoreCase).Select(Item);
                return LocalServer.Reply(context, 200, new JObject { ["value"] = new JArray(children) }.ToString());
            }
            if (rest == "/children" && method == "POST")
            {
                var folder = Path.Combine(local, JObject.Parse(LocalServer.Body(context))["name"].Value<string>());
                Directory.CreateDirectory(folder);
                return LocalServer.Reply(context, 201, Item(folder).ToString());
            }
            if (rest == "/content" && method == "GET" && File.Exists(local))
            {
                // Graph answers /content with a 302 redirect to a download URL, but this stub
                // sends the bytes itself, with 200 or 206.
                return Content(context, File.ReadAllBytes(local));
            }
            return false;
        }

        /// <summary>
        /// The whole file, or with "Range: bytes=from-to" that part of it (206).
        /// </summary>
        private static bool Content(HttpListenerContext context, byte[] bytes)
        {
            var range = context.Request.Headers["Range"];
            if (string.IsNullOrEmpty(range) || !range.StartsWith("bytes=", StringComparison.Ordinal))
            {
                return LocalServer.Reply(context, 200, bytes, "application/octet-stream");
            }
            var bounds = range.Substring(6).Split('-');
            long from = long.Parse(bounds[0]);
            long to = bounds[1] == "" ? bytes.Length - 1 : Math.Min(long.Parse(bounds[1]), bytes.Length - 1);
            if (from > to)
            {
                context.Response.AddHeader("Content-Range", "bytes */" + bytes.Length);
                return LocalServer.Reply(context, 416, new byte[0], "application/octet-stream");
            }
            context.Response.AddHeader("Content-Range", "bytes " + from + "-" + to + "/" + bytes.Length);
            return LocalServer.Reply(context, 206, bytes.Skip((int)from).Take((int)(to - from + 1)).ToArray(), "application/octet-stream");
        }

        private JObject Item(string local)
        {
            var item = new JObject
            {
                ["id"] = ToId(local),
                ["name"] = local == _root ? "root" : Path.GetFileName(local),
                ["webUrl"] = new Uri(local).AbsoluteUri
            };
            if (Directory.Exists(local))
            {
                item["lastModifiedDateTime"] = Directory.GetLastWriteTimeUtc(local).ToString("o");
                item["size"] = 0;
                item["folder"] = new JObject { ["childCount"] = Directory.EnumerateFileSystemEntries(local).Count() };
            }
            else
            {
                item["lastModifiedDateTime"] = File.GetLastWriteTimeUtc(local).ToString("o");
                item["size"] = new FileInfo(local).Length;
                item["file"] = new JObject();
            }
            return item;
        }

        /// <summary>
        /// An item's id is its path below the drive, in URL-safe Base64 behind "i" ("i" is the root).
        /// </summary>
        private string ToId(string local)
        {
            var relative = local.Substring(_root.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
            return "i" + Convert.ToBase64String(Encoding.UTF8.GetBytes(relative)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        }

        private string FromId(string id)
        {
            try
            {
                var base64 = id.Substring(1).Replace('-', '+').Replace('_', '/');
                base64 += new string('=', (4 - base64.Length % 4) % 4);
                var relative = Encoding.UTF8.GetString(Convert.FromBase64String(base64));
                return relative.Split('/').Contains("..") ? null : Path.Combine(_root, relative.Replace('/', Path.DirectorySeparatorChar));
            }
            catch (FormatException)
            {
                return null;
            }
        }

        private static string Issue(HashSet<string> issued)
        {
            var value = Guid.NewGuid().ToString("N");
            lock (issued)
            {
                issued.Add(value);
            }
            return value;
        }

        private bool Redeem(string code)
        {
            lock (_codes)
            {
                return code != null && _codes.Remove(code);
            }
        }
    }
}
