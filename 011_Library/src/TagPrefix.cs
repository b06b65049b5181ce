/*
 * Splits a full tag string into a known prefix and the remaining tag name, with each prefix held
 * as a single static instance. A prefix is recognised only in its "Name: " form, with colon and
 * space, and is compared case-insensitively.
 */
using System;
using System.Linq;
using ObsaDex.Utilities.Extensions;

namespace Library
{
    /// <remarks>
    /// Implements the “Type safe enum pattern”.
    /// </remarks>
    public sealed class TagPrefix
    {
        public static TagPrefix None { get; } = new TagPrefix("");
        public static TagPrefix App { get; } = new TagPrefix(nameof(App));
        public static TagPrefix AppVersion { get; } = new TagPrefix(nameof(AppVersion));
        public static TagPrefix AppCompany { get; } = new TagPrefix(nameof(AppCompany));
        public static TagPrefix Web { get; } = new TagPrefix(nameof(Web));
        public static TagPrefix WebFullUrl { get; } = new TagPrefix(nameof(WebFullUrl));
        public static TagPrefix OperatingSystemVersion { get; } = new TagPrefix(nameof(OperatingSystemVersion));

        /// <summary>
        /// None is left out, since its empty prefix would match every tag.
        /// </summary>
        public static TagPrefix[] AllWithPrefix = new TagPrefix[] { App, Web, WebFullUrl, AppCompany, AppVersion, OperatingSystemVersion };

        public static TagPrefix FromString(string fullTag, out string tagName)
        {
            var lowercaseFullTag = fullTag.ToLower();
            // The first match in array order wins, and the colon keeps App from matching
            // "AppVersion: ...".
            var tagPrefix = AllWithPrefix.FirstOrDefault(s => lowercaseFullTag.StartsWith(s.PrefixWithColon.ToLower()));

            if (tagPrefix != null)
            {
                // The remainder is not trimmed. "web: Example" gives Web and "Example", while
                // "Web:Example" matches no prefix and returns None with the whole tag.
                tagName = fullTag.Substring(tagPrefix.PrefixWithColon.Length);
                return tagPrefix;
            }
            
            tagName = fullTag;
            return None;
        }

        private TagPrefix(string prefix)
        {
            Prefix = prefix;
        }

        public string Prefix { get; }

        public string PrefixWithColon
        {
            get
            {
                if (Prefix == "") return "";
                return $"{Prefix}{": "}";
            }
        }
    }
}
