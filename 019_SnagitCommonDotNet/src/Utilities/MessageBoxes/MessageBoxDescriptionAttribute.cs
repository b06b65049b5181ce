/*
 * Attribute for fields that gives a message box a category and its resource keys. GetSearchData
 * looks up each key in the resource manager and joins the resulting strings with spaces to make
 * searchable text.
 */
using System;
using System.Linq;
using SnagitCommonDotNetRes;

namespace SnagitCommonDotNet.Utilities.MessageBoxes {
    [AttributeUsage(AttributeTargets.Field)]
    public sealed class MessageBoxDescriptionAttribute : Attribute {
        private readonly string[] _resources;

        public MessageBoxDescriptionAttribute(MessageBoxCategory category, params string[] resources) {
            Category = category;
            _resources = resources;
        }

        /// <summary>
        /// Without a category, the message box is Uncategorized.
        /// </summary>
        public MessageBoxDescriptionAttribute(params string[] resources)
            : this(MessageBoxCategory.Uncategorized, resources) {
        }

        public MessageBoxCategory Category { get; }

        /// <summary>
        /// The resource keys: the message alone, or the title then the message.
        /// </summary>
        public string[] ResourceKeys => _resources;

        /// <summary>
        /// For keys K1 and K2 whose strings are "Save" and "changes?", the result is "Save
        /// changes?". No keys give an empty string. A key with no string yields null, which
        /// concatenates as empty, so null followed by "x" gives " x".
        /// </summary>
        public string GetSearchData() {
            return _resources.Any()
                ? _resources.Select(x => Resources.ResourceManager.GetString(x)).Aggregate((x, y) => x + " " + y)
                : string.Empty;
        }
    }
}
