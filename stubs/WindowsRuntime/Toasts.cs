/*
 * Stand-in for Windows toast notifications (Windows.UI.Notifications) and the toast toolkit
 * (Microsoft.Toolkit.Uwp.Notifications). The Windows shell that shows toasts is not rebuilt: the
 * builder makes the toast's XML for real, and the notifier writes each shown toast to the trace
 * log and keeps it in the history until Clear.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml;
using Windows.UI.Notifications;

namespace Windows.UI.Notifications
{
    public enum NotificationSetting
    {
        Enabled,
        DisabledForApplication,
        DisabledForUser
    }

    public sealed class ToastNotification
    {
        public ToastNotification(XmlDocument content)
        {
            Content = content;
        }

        public XmlDocument Content { get; }
    }
}

namespace Microsoft.Toolkit.Uwp.Notifications
{
    public enum AdaptiveTextStyle
    {
        Default,
        Header
    }

    public enum AdaptiveTextAlign
    {
        Default,
        Left,
        Center,
        Right
    }

    public enum AdaptiveImageCrop
    {
        Default,
        None,
        Circle
    }

    public sealed class ToastContentBuilder
    {
        private readonly ToastContent _content = new ToastContent();

        /// <summary>
        /// Only the text and its style hint are kept. The wrap, line-count, alignment and language
        /// arguments are ignored, while the toolkit writes them out as hints.
        /// </summary>
        public ToastContentBuilder AddText(string text, AdaptiveTextStyle? hintStyle, bool? hintWrap, int? hintMaxLines, int? hintMinLines, AdaptiveTextAlign? hintAlign, string language)
        {
            _content.Add("text", text, hintStyle?.ToString());
            return this;
        }

        /// <summary>
        /// Only the image address is kept. The alternate text, crop and margin arguments are
        /// ignored, unlike the toolkit.
        /// </summary>
        public ToastContentBuilder AddInlineImage(Uri uri, string alternateText, bool? addImageQuery, AdaptiveImageCrop? hintCrop, bool? hintRemoveMargin)
        {
            _content.Add("image", uri?.ToString(), null);
            return this;
        }

        public ToastContent GetToastContent() => _content;
    }

    public sealed class ToastContent
    {
        private readonly List<Tuple<string, string, string>> _elements = new List<Tuple<string, string, string>>();

        internal void Add(string element, string value, string style)
        {
            _elements.Add(Tuple.Create(element, value, style));
        }

        /// <summary>
        /// The toast schema: toast/visual/binding with one text or image element per line.
        /// </summary>
        public XmlDocument GetXml()
        {
            var document = new XmlDocument();
            XmlElement binding = document.CreateElement("binding");
            binding.SetAttribute("template", "ToastGeneric");
            foreach (var item in _elements)
            {
                XmlElement element = document.CreateElement(item.Item1);
                if (item.Item1 == "image")
                    element.SetAttribute("src", item.Item2);
                else
                    element.InnerText = item.Item2 ?? string.Empty;
                if (item.Item3 != null)
                    element.SetAttribute("hint-style", item.Item3.ToLowerInvariant());
                binding.AppendChild(element);
            }
            XmlElement visual = document.CreateElement("visual");
            visual.AppendChild(binding);
            XmlElement toast = document.CreateElement("toast");
            toast.AppendChild(visual);
            document.AppendChild(toast);
            return document;
        }
    }

    public delegate void OnActivated(ToastNotificationActivatedEventArgsCompat e);

    public sealed class ToastNotificationActivatedEventArgsCompat : EventArgs
    {
        public string Argument { get; set; }
    }

    public static class ToastNotificationManagerCompat
    {
        private static readonly ToastNotificationHistoryCompat _history = new ToastNotificationHistoryCompat();

        /// <summary>
        /// Never raised in this stub. In the toolkit it fires when the user activates a shown
        /// toast.
        /// </summary>
        public static event OnActivated OnActivated;

        public static ToastNotificationHistoryCompat History => _history;

        public static ToastNotifierCompat CreateToastNotifier() => new ToastNotifierCompat(_history);
    }

    public sealed class ToastNotifierCompat
    {
        private readonly ToastNotificationHistoryCompat _history;

        internal ToastNotifierCompat(ToastNotificationHistoryCompat history)
        {
            _history = history;
        }

        /// <summary>
        /// Always Enabled here. The toolkit reports the actual setting, which the user or system
        /// can disable.
        /// </summary>
        public NotificationSetting Setting => NotificationSetting.Enabled;

        public void Show(ToastNotification notification)
        {
            _history.Shown.Add(notification);
            Trace.WriteLine("Toast: " + notification.Content.DocumentElement?.InnerText);
        }
    }

    public sealed class ToastNotificationHistoryCompat
    {
        internal List<ToastNotification> Shown { get; } = new List<ToastNotification>();

        public void Clear() => Shown.Clear();
    }
}
