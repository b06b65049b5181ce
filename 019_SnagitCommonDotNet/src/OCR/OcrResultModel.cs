/*
 * Static helpers behind the recognised-text window. They fill a RichTextBox with either the
 * formatted RTF or a plain-text RTF version, and they build that plain version by reflowing the
 * extracted text into single-spaced lines. They also read plain text back out and report copy and
 * exit events to the tracker. The logger and tracker are resolved from the dependency container
 * when the type initializes; they stay null when the container is null, and logging and tracking
 * are then skipped.
 */
using System;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using SnagitCommonDotNet.Logging;
using SnagitCommonDotNet.Trackerbird;
using ObsaDex.DependencyInjection;


namespace SnagitCommonDotNet.OCR
{
    public static class OcrResultModel
    {
        private static readonly ICommonMessageLogger _messageLogger = Dependency.DependencyContainer?.Resolve<ICommonMessageLogger>();
        private static readonly ITrackerbirdController _tracker = Dependency.DependencyContainer?.Resolve<ITrackerbirdController>();
        

        public static void UpdateRichTextBoxDisplay(string rtfWrappedPlainText, string rtf, bool showPlainText, RichTextBox rtb)
        {
            if (rtb == null) return;

            // The document is cleared before either load, so an empty string or a failed load
            // leaves the box empty instead of showing the previous text.
            rtb.Document.Blocks.Clear();
            if (showPlainText)
            {
                

                LoadRtfToRichTextBox(rtfWrappedPlainText, rtb);
                return;
            }

            LoadRtfToRichTextBox(rtf, rtb);
        }

		public static string PlainTextWithinRtfSingleLineSpacing(string rtf, double fontSize)
		{
			if (string.IsNullOrEmpty(rtf))
				return string.Empty;

			// Load RTF into a temporary FlowDocument
			var sourceDoc = new FlowDocument();
			var sourceRange = new TextRange(sourceDoc.ContentStart, sourceDoc.ContentEnd);
			LoadRtfIntoTextRange(rtf, sourceRange);

			// Only the text survives this step: the formatting of the source RTF is dropped, and
			// leading and trailing whitespace is trimmed.
			string plainText = sourceRange.Text.Trim();

			if (string.IsNullOrWhiteSpace(plainText))
				return string.Empty;

			// Build paragraph with consistent line height
			Paragraph paragraph = new Paragraph
			{
				Margin = new Thickness(0),
				LineHeight = fontSize * 1.2 // tighter than default rendering
			};

			// Example: "a\r\nb\n" trims to "a\r\nb" and gives two Runs joined by one LineBreak; a
			// blank line in the middle becomes an empty Run, so it is kept.
			string[] lines = plainText.Split(new[] { "\r\n", "\n" }, StringSplitOptions.None);

			for (int i = 0; i < lines.Length; i++)
			{
				paragraph.Inlines.Add(new Run(lines[i]));
				if (i < lines.Length - 1)
					paragraph.Inlines.Add(new LineBreak());
			}

			FlowDocument tightDoc = new FlowDocument(paragraph);
			TextRange finalRange = new TextRange(tightDoc.ContentStart, tightDoc.ContentEnd);

			using (MemoryStream stream = new MemoryStream())
			{
				// Saving the rebuilt paragraph as RTF yields the string that the view model keeps
				// as its plain-text form.
				finalRange.Save(stream, DataFormats.Rtf);
				stream.Seek(0, SeekOrigin.Begin);
				using (StreamReader reader = new StreamReader(stream))
				{
					return reader.ReadToEnd();
				}
			}
		}


		/// <summary>
		/// Reports exactly one copy-all event. Tables get their own events only in formatted mode;
		/// a plain copy of a table falls through to the ordinary plain events for capture or
		/// editor.
		/// </summary>
		public static void TrackCopyAll(bool plain, bool isTable, bool isCaptureOcr)
        {
            if (_tracker == null)
                return;

            if (isTable && !plain)
            {
                TrackerEvent tbl = isCaptureOcr? TrackerEvent.CaptureCopyAllRtfTable : TrackerEvent.EditorCopyAllRtfTable;
                _tracker.TrackEventUnderGroup(TrackerGroup.GrabText, tbl);
                return;
            }

            if (isCaptureOcr)
            {
                TrackerEvent evnt = plain ? TrackerEvent.CaptureCopyAllPlain : TrackerEvent.CaptureCopyAllRtf;
                _tracker.TrackEventUnderGroup(TrackerGroup.GrabText, evnt);
                return;
            }

            TrackerEvent ocrEvent = plain ? TrackerEvent.EditorCopyAllPlain : TrackerEvent.EditorCopyAllRtf;
            _tracker.TrackEventUnderGroup(TrackerGroup.GrabText, ocrEvent);
        }

        public static void TrackOnExit(bool copyAllPerformed, bool isCaptureOcr)
        {
            // A window is counted as an early exit only when it closes without any copy-all.
            if (_tracker == null || copyAllPerformed) return;

            _tracker.TrackEventUnderGroup(TrackerGroup.GrabText, isCaptureOcr ? TrackerEvent.CaptureCopyAllEarlyExit : TrackerEvent.EditorCopyAllEarlyExit);
        }

        private static void LoadRtfToRichTextBox(string rtf, RichTextBox rtb)
        {
            if (string.IsNullOrEmpty(rtf) || rtb == null)
                return;

            TextRange range = new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd);
            LoadRtfIntoTextRange(rtf, range);
        }

        /// <summary>
        /// Writes the RTF as UTF-8 without a byte-order mark into a memory stream and loads it as
        /// RTF into the range, replacing its content; any exception is logged and not rethrown.
        /// </summary>
        private static void LoadRtfIntoTextRange(string rtf, TextRange range)
        {
            try
            {
                using (var stream = new MemoryStream())
                using (var writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    writer.Write(rtf);
                    writer.Flush();
                    // The stream is rewound after writing; without this, Load would start reading
                    // at the end and find nothing.
                    stream.Position = 0;
                    range.Load(stream, DataFormats.Rtf);
                }
            }
            catch (Exception ex)
            {
                _messageLogger?.LogException(ex);
            }
        }

        public static string ExtractPlainUnicodeTextFromRtf(RichTextBox rtb)
        {
            return new TextRange(rtb.Document.ContentStart, rtb.Document.ContentEnd).Text;
        }
    }
}
