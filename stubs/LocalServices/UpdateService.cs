/*
 * Stand-in for the update server that 009 (TorroTro) asks for newer versions:
 * GET api/updates?product=P&version=V&ring=R answers with the <UpdateResponse> entries of product P
 * and ring R from an update catalog file (the XML that TorroTro reads; see CheckForUpdatesWrapper).
 * A catalog that can't be read gives a server error (500).
 */
using System;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace LocalServices
{
    public sealed class UpdateService : IService
    {
        private readonly string _catalogFile;

        public UpdateService(string catalogFile)
        {
            _catalogFile = catalogFile;
        }

        public bool Handle(HttpListenerContext context)
        {
            var request = context.Request;
            if (request.HttpMethod != "GET" || !request.Url.AbsolutePath.EndsWith("/api/updates", StringComparison.Ordinal))
            {
                return false;
            }

            var product = request.QueryString["product"];
            var ring = request.QueryString["ring"];
            var catalog = XDocument.Load(_catalogFile);
            var answer = new XElement("UpdateResponses", catalog.Root.Elements("UpdateResponse")
                .Where(e => string.Equals((string)e.Attribute("Product"), product, StringComparison.OrdinalIgnoreCase)
                            && (string)e.Attribute("Ring") == ring));
            return LocalServer.Reply(context, 200, answer.ToString(), "application/xml");
        }
    }
}
