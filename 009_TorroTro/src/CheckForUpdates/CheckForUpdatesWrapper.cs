/*
 * Turns one update check into a sorted list of update responses. SendCheckForUpdatesRequestAsync
 * gets the XML text, keeps the elements of the product and ring, and builds each response through
 * ReadUpdateResponse, which asks IsMet about each requirement; the list is then sorted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using TorroTro.Utilities;

namespace TorroTro.CheckForUpdates
{
    /// <summary>
    /// Reads the update responses from the local response file (a file: URI) or asks the update
    /// server for them (GET api/updates?product=&amp;version=&amp;ring=), and keeps those of the
    /// product and ring. Both answer with the same XML:
    /// <code>
    /// &lt;UpdateResponses&gt;
    ///   &lt;UpdateResponse Product="P" Ring="Production" UpdateVersion="2.0.0" InfoLink="https://..."
    ///                   DownloadLink="https://.../setup.exe" FileHashCode="SHA-256 hex"&gt;
    ///     &lt;Requirement Name="OperatingSystemVersion" Value="10.0.19041" /&gt;
    ///   &lt;/UpdateResponse&gt;
    /// &lt;/UpdateResponses&gt;
    /// </code>
    /// Responses whose requirements this machine meets come first, each group newest first; with none,
    /// one response without an update version says the product is up to date.
    /// </summary>
    internal class CheckForUpdatesWrapper : ICheckForUpdatesWrapper
    {
        /// <summary>
        /// One client shared by every instance and every call.
        /// </summary>
        private static readonly HttpClient _httpClient = new HttpClient();
        private readonly IFile _fileHelper;

        public CheckForUpdatesWrapper(IFile fileHelper)
        {
            _fileHelper = fileHelper;
        }

        public async Task<IReadOnlyList<UpdateResponse>> SendCheckForUpdatesRequestAsync(ProductInfo productInfo,
            CancellationToken cancellationToken, Uri serverUri)
        {
            string responseText;
            // A file URI skips the network: its LocalPath is read whole through the injected file
            // helper.
            if (serverUri.IsFile)
            {
                responseText = _fileHelper.ReadAllText(serverUri.LocalPath);
            }
            else
            {
                // The relative path resolves against serverUri by the usual Uri rules, so a base
                // path without a trailing slash loses its last segment. Only the product is
                // escaped; version and ring go in as their ToString forms, such as 2.0.0 and
                // Production.
                var requestUri = new Uri(serverUri, "api/updates?product=" + Uri.EscapeDataString(productInfo.Product)
                                                    + "&version=" + productInfo.CurrentVersion
                                                    + "&ring=" + productInfo.Ring);
                using var response = await _httpClient.GetAsync(requestUri, cancellationToken);
                // A non-success status throws HttpRequestException before any body is parsed.
                response.EnsureSuccessStatusCode();
                responseText = await response.Content.ReadAsStringAsync();
            }

            // Elements without a Product or Ring attribute drop out. Product matches
            // case-insensitively and ring by exact enum name. Met sorts before NotMet, then newest
            // first: met 2.0, unmet 3.0 and met 2.5 come back as 2.5, 2.0, 3.0.
            var updateResponses = XDocument.Parse(responseText).Root.Elements("UpdateResponse")
                .Where(e => string.Equals((string)e.Attribute("Product"), productInfo.Product, StringComparison.OrdinalIgnoreCase)
                            && (string)e.Attribute("Ring") == productInfo.Ring.ToString())
                .Select(e => ReadUpdateResponse(e, productInfo.CurrentVersion))
                .OrderBy(r => r.RequirementsStatus)
                .ThenByDescending(r => r.UpdateVersion)
                .ToList();
            return updateResponses.Count > 0
                ? updateResponses
                : new[] { new UpdateResponse { CurrentVersion = productInfo.CurrentVersion, Product = productInfo.Product } };
        }

        /// <summary>
        /// UpdateVersion and DownloadLink must be present and valid, or the Version or Uri
        /// constructor throws and the whole check fails; InfoLink may be absent.
        /// </summary>
        private static UpdateResponse ReadUpdateResponse(XElement element, Version currentVersion)
        {
            // A requirement name that is not a Requirement member makes Enum.Parse throw; only the
            // requirements that are not met stay in the list.
            var unmetRequirements = element.Elements("Requirement")
                .Select(r => new UnmetRequirement(
                    (Requirement)Enum.Parse(typeof(Requirement), (string)r.Attribute("Name")),
                    (string)r.Attribute("Value")))
                .Where(r => !IsMet(r))
                .ToList();
            var infoLink = (string)element.Attribute("InfoLink");

            return new UpdateResponse
            {
                Product = (string)element.Attribute("Product"),
                UpdateVersion = new Version((string)element.Attribute("UpdateVersion")),
                CurrentVersion = currentVersion,
                InfoLink = infoLink == null ? null : new Uri(infoLink),
                DownloadLink = new Uri((string)element.Attribute("DownloadLink")),
                FileHashCode = (string)element.Attribute("FileHashCode"),
                RequirementsStatus = unmetRequirements.Count == 0 ? RequirementsStatus.Met : RequirementsStatus.NotMet,
                UnmetRequirements = unmetRequirements
            };
        }

        private static bool IsMet(UnmetRequirement requirement)
        {
            // Any requirement other than the OS version counts as met. Example: a required
            // 10.0.19041 on a machine reporting 10.0.22621 is met.
            return requirement.Requirement != Requirement.OperatingSystemVersion
                   || Environment.OSVersion.Version >= new Version(requirement.RequiredValue);
        }
    }
}
