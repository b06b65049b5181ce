/*
 * Turns a bitmap handle into RTF text using the Windows OCR engine. Ocr asks MsOcrTextFinder for
 * text blocks with position, colour and size, then asks MsOcrToTable whether those blocks form a
 * table. If they do, the cells are written as a bordered RTF table in a monospaced font. If not,
 * each block is written as a run with its own colour, highlight and font size, grouped into
 * paragraphs. GetOcrResult is the shared entry into the OCR engine and is also called by the text
 * finder.
 */
using System;
using System.Threading.Tasks;
using Windows.Globalization;
using Windows.Media.Ocr;
using Windows.Graphics.Imaging;
using Windows.Storage.Streams;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using ObsaDex.DependencyInjection;
using SnagitCommonDotNet.Trackerbird;
using ObsaDex.Logging;

namespace SnagitCommonDotNet.OCR
{
    /// <summary>
    /// MS OCR wrapper that converts a hbitmap directly to text
    /// </summary>
    public class MsOcr : IOcrEngine
    {
        /// <summary>
        /// Returns null when no OCR engine exists for the current input language, when recognition
        /// gives no result, or when the recognized text is only whitespace, so callers need one
        /// null check for all three.
        /// </summary>
        public static Windows.Media.Ocr.OcrResult GetOcrResult(SoftwareBitmap sbitmap)
        {
            // The recognition language follows the user's current input method, not the UI culture
            // or the image content.
            var language = new Language(Language.CurrentInputMethodLanguageTag);
            var ocrEngine = OcrEngine.TryCreateFromLanguage(language);
            if (ocrEngine != null)
            {
                // RecognizeAsync runs on a thread-pool thread and this call blocks until it
                // finishes, so the await inside does not try to resume on the caller's
                // synchronization context while that context is blocked.
                Windows.Media.Ocr.OcrResult ocrResult = Task.Run(async () => await ocrEngine.RecognizeAsync(sbitmap)).GetAwaiter().GetResult();
                if ((ocrResult != null) && (!string.IsNullOrWhiteSpace(ocrResult.Text)))
                {
                    return ocrResult;
                }
            }
            return null;
        }

        /// <summary>
        /// Perform OCR of the image in the specified hbitmap using the MS OCR engine. 
        /// </summary>
        /// <param name="hbitmap">The hbitmap to OCR</param>
        /// <param name="horizRes"></param>
        /// <param name="vertRes"></param>
        /// <param name="rtf">Returns the recognized text as RTF</param>
        /// <returns>Returns SuccessTable if a table was recognized, otherwise Success.</returns>
        public OcrEngineResult Ocr(IntPtr hbitmap,
        int horizRes,
        int vertRes,
        bool detectColors,
        out string rtf,
        BackgroundWorker backgroundWorker)
        {
            // The resolved service may be null; MsOcrTextFinder then falls back to its own colour
            // sampling.
            var cvController = Dependency.DependencyContainer.Resolve<ComputerVision.IComputerVision>();
            MsOcrTextFinder ocrFinder = new MsOcrTextFinder(cvController);
            var textBlocks = ocrFinder.FindTextBlocksInImage(hbitmap, horizRes, vertRes, detectColors);
            var table = MsOcrToTable.ExtractTableAsDictionary(textBlocks);

            // A table result wins over plain text: when any cell is extracted, the text-block
            // layout is not written at all.
            bool isTable = (table != null && table.Count > 0);

            var rtfBuilder = new StringBuilder();

            if (isTable)
            {
                rtfBuilder.Append(
                    ConvertToRtf(table)
                );
            }
            else
            {
                rtfBuilder.Append(
                    ConvertToRtf(textBlocks, vertRes)
                );
            }

            rtf = rtfBuilder.ToString();

            var trackerbird = Dependency.DependencyContainer.Resolve<ITrackerbirdController>();
            // Recorded after every run, whatever the result; the null-conditional skips it when no
            // tracking controller is registered.
            trackerbird?.TrackEventUnderGroup(TrackerGroup.ExperimentalFeatures, TrackerEvent.ExperimentsMicrosoftOcrUsed);

            return isTable ? OcrEngineResult.SuccessTable : OcrEngineResult.Success;
        }

        /// <summary>
        /// Builds a single RTF table. Rows and columns come from the highest keys, so missing cells
        /// become empty cells and the grid stays rectangular.
        /// </summary>
        private static string ConvertToRtf(
            Dictionary<(int Row, int Column), string> table)
        {
            int rowCount = 0;
            int colCount = 0;

            if (table.Any())
            {
                // Indexes are treated as zero-based: keys up to (2, 3) give 3 rows and 4 columns.
                rowCount = table.Keys.Max(k => k.Row) + 1;
                colCount = table.Keys.Max(k => k.Column) + 1;
            }

            if (rowCount == 0 || colCount == 0)
            {
                // Returned when the table holds no cells: a valid RTF document with no visible
                // content.
                return @"{\rtf1\ansi\deff0 {}}";
            }

            int[] colWidths = new int[ colCount ];
            for (int col = 0; col < colCount; ++col)
            {
                int maxWidth = 0;

                for (int row = 0; row < rowCount; ++row)
                {
                    table.TryGetValue((row, col), out var cellText);

                    // Width in twips grows with the longest cell in the column, in integer
                    // arithmetic: 5 characters give 5*110*11/10 + 400 = 1005; an empty cell gives
                    // 400.
                    int width = ((cellText ?? "").Length * 110 * 11 / 10 + 400);
                    if (width > maxWidth)
                    {
                        maxWidth = width;
                    }
                }

                colWidths[ col ] = maxWidth;
            }

            var rtf = new StringBuilder();
            // Consolas is the only font, so all cell text uses the same monospaced face.
            rtf.Append(@"{\rtf1\ansi\deff0 {\fonttbl {\f0 Consolas;}}\viewkind4\uc1\pard\f0\fs20 ");

            rtf.Append(@"\trowd \trgaph108 \trleft-108 ");

            int runningWidth = 0;
            for (int col = 0; col < colCount; ++col)
            {
                // The \cellx value is each cell's right edge, so widths are added up: widths 1005
                // and 1500 give \cellx1005 then \cellx2505.
                runningWidth += colWidths[ col ];

                rtf.Append(@"\clbrdrl\brdrs\brdrw10 \clbrdrr\brdrs\brdrw10 \clbrdrt\brdrs\brdrw10 \clbrdrb\brdrs\brdrw10 ");

                rtf.Append($@"\clvertalc\clpadfb3\clpadl200\clpadr200\cellx{runningWidth} ");
            }

            for (int row = 0; row < rowCount; ++row)
            {
                rtf.Append(@"\pard\intbl ");

                for (int col = 0; col < colCount; ++col)
                {
                    // Each row uses the cell definitions written once above, so every row has
                    // colCount cells, with blanks where no key exists.
                    table.TryGetValue((row, col), out var cellText);
                    string safe = cellText ?? "";

                    rtf.Append(ToRtfUnicode(safe));
                    rtf.Append(@"\cell ");
                }

                rtf.Append(@"\row ");
            }

            rtf.Append("}");

            return rtf.ToString();
        }

        /// <summary>
        /// Writes one run per block, grouped into paragraphs. Colours refer to the table from
        /// BuildRtfColorTable, and font size comes from the block's pixel size and the vertical
        /// resolution.
        /// </summary>
        private static string ConvertToRtf(
            IEnumerable<OcrTextMetadata> textBlocks,
            int vertRes)
        {
            var distinctColors = textBlocks
                .SelectMany(b => new[]
                {
                    b.Color,
                    b.Background
                })
                .Distinct()
                .ToList();

            string colorTable = BuildRtfColorTable(textBlocks);

            // Built from the same Distinct sequence as BuildRtfColorTable, so index i+1 points to
            // the (i+1)th colortbl entry; entry 0 is the empty auto colour.
            var colorIndex = distinctColors
                .Select(
                    (c, i) => new
                    {
                        Color = c,
                        Index = i + 1
                    }
                )
                .ToDictionary(
                    x => x.Color,
                    x => x.Index
                );

            var rtfBuilder = new StringBuilder();
            rtfBuilder.Append(@"{\rtf1\ansi\deff0\uc1");

            rtfBuilder.Append(colorTable);

            // Blocks are grouped by paragraph number and written in ascending order, with blocks
            // inside a paragraph ordered by block number.
            var paragraphGroups = textBlocks
                .GroupBy(b => b.ParagraphNumber)
                .OrderBy(g => g.Key);

            foreach (var paragraph in paragraphGroups)
            {
                var orderedBlocks = paragraph
                    .OrderBy(b => b.BlockNumber);

                foreach (var block in orderedBlocks)
                {
                    int foreIndex = colorIndex[ block.Color ];
                    int backIndex = colorIndex[ block.Background ];
                    // RTF \fs takes half-points: 20 px at 96 dpi gives 20*72/96 = 15 pt, times 2 =
                    // \fs30.
                    int fs = (int)System.Math.Round(block.Size * 72.0f / vertRes * 2.0f);

                    // Escaping comes first and leaves CR and LF untouched, so any remaining line
                    // break is then turned into an RTF \line.
                    string text = ToRtfUnicode(block.Text)
                        .Replace("\r\n", @"\line ")
                        .Replace("\n", @"\line ")
                        .Replace("\r", @"\line ");

                    // \highlight0 ends the background colour after each block, so the space
                    // between runs is not highlighted.
                    rtfBuilder.Append(
                        $@"\cf{foreIndex}\highlight{backIndex}\fs{fs} {text}\highlight0 "
                    );
                }

                // Each paragraph group ends with \par.
                rtfBuilder.Append(@" \par ");
            }

            rtfBuilder.Append("}");

            return rtfBuilder.ToString();
        }

        private static string ToRtfUnicode(string text)
        {
            var sb = new StringBuilder();
            foreach (char c in text)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    sb.Append('\\').Append(c);
                }
                else if (c <= 127)
                {
                    sb.Append(c);
                }
                else
                {
                    sb.AppendFormat(@"\u{0}?", (int)c);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Writes the RTF colour table with foreground and background colours, in first-seen order,
        /// without duplicates.
        /// </summary>
        static string BuildRtfColorTable(
            IEnumerable<OcrTextMetadata> textBlocks)
        {
            var distinctColors = textBlocks
                .SelectMany(b => new[]
                {
                    b.Color,
                    b.Background
                })
                .Distinct()
                .ToList();

            var sb = new StringBuilder();
            // The leading ';' creates the empty entry 0, which is why the colour indexes in
            // ConvertToRtf start at 1.
            sb.Append(@"{\colortbl ;");

            foreach (var color in distinctColors)
            {
                sb.AppendFormat(@"\red{0}\green{1}\blue{2};", color.R, color.G, color.B);
            }

            sb.Append("}");

            return sb.ToString();
        }
    }
}
