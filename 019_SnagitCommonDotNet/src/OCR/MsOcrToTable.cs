using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace SnagitCommonDotNet.OCR
{
    /// <summary>
    /// Turns OCR word boxes into a sparse (row, col) =&gt; text map; rows and columns are
    /// zero-based and an empty or null input gives an empty map.
    /// </summary>
    public static class MsOcrToTable
    {
        // Minimal block wrapper (keeps geometry while allowing empty strings)
        private sealed class Block
        {
            public string Text;
            public double XLeft;
            public double XCenter;
            public double XRight;
            public double YCenter;
            public double Height;
            public double Width;
        }

        // A "column" band in X
        private sealed class Band
        {
            public double XLeft;
            public double XRight;
            public double Center() => (XLeft + XRight) / 2.0;
        }

        /// <summary>
        /// Build a reliable spreadsheet mapping: cell(row, col) => text
        /// - rows come from vertical clustering
        /// - columns come from COLUMN BANDS (derived from the data row) + nearest fallback
        /// </summary>
        public static Dictionary<(int row, int col), string> ExtractTableAsDictionary(
            IList<OcrTextMetadata> items)
        {
            var result = new Dictionary<(int row, int col), string>();
            if (items == null || items.Count == 0) return result;

            // 1) Convert to blocks (preserve empty strings so "blank cells exist" as geometry)
            var blocks = items
                .Select(t => new Block
                {
                    Text = (t.Text ?? string.Empty).Trim(),
                    XLeft = t.Rect.X,
                    XRight = t.Rect.X + t.Rect.Width,
                    XCenter = t.Rect.X + t.Rect.Width / 2.0,
                    YCenter = t.Rect.Y + t.Rect.Height / 2.0,
                    Height = t.Rect.Height,
                    Width = t.Rect.Width
                })
                .Where(b => b.Width > 0 && b.Height > 0)
                .ToList();

            // Boxes with zero or negative width or height are dropped above, so an input of only
            // degenerate boxes returns an empty map.
            if (blocks.Count == 0) return result;

            // ---------- global size-based tolerances ----------
            double medH = Median(blocks.Select(b => b.Height));
            // Medians keep one oversized box from skewing the tolerances: heights 10, 12, 40 give
            // medH 12 and rowTol 4.8.
            double medW = Median(blocks.Select(b => b.Width));

            // RowTol: how close two blocks' YCenters must be to be considered the same row.
            // RowTol scales with text height (works for most DPI and font sizes).
            double rowTol = Math.Max(2.0, medH * 0.40);

            // GapTolMono: threshold for starting a NEW column band when blocks don't overlap.
            // This controls how aggressively we split columns in monospaced tables.
            // (Set higher to consolidate columns; set lower to split more.)
            double gapTolMono = Math.Max(2.0, medW * 0.15);

            // MinOverlapRatio: minimum overlap (relative to the block width) when assigning
            // a block to a band. This prevents tiny overlaps from jumping bands.
            // (If columns look "too big" and consolidate wrongly, lower this slightly;
            //  if multi-token cells get split, raise it slightly.)
            double minOverlapRatio = 0.25;

            // ---------- cluster rows ----------
            var rows = GroupByTolerance(
                    blocks.OrderBy(b => b.YCenter),
                    b => b.YCenter,
                    tol: rowTol)
                .Select(group => group.OrderBy(b => b.XLeft).ToList())
                .ToList();

            // Never true here, since grouping a non-empty list yields at least one group; kept as
            // a guard.
            if (rows.Count == 0) return result;

            // Pick seed row for band detection: the second row when there is more than one
            // (the first is often a header), otherwise the first non-empty row
            int rowIndexForSeed = rows.Count > 1 ? 1 : 0;
            var dataRow = rows[rowIndexForSeed];
            // Rows come from non-empty groups, so this search only matters if the grouping ever
            // returns an empty row.
            if (dataRow.Count == 0)
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    if (rows[i].Count > 0) { rowIndexForSeed = i; dataRow = rows[i]; break; }
                }
            }

            // Build column bands from data row
            var bands = BuildColumnBands(dataRow, gapTol: gapTolMono);

            // Bands only come out empty for an empty seed row; the center-based bands then cover
            // every block instead.
            if (bands.Count == 0)
            {
                // fallback: cluster all block centers into bands
                bands = BuildBandsFromCenters(
                    blocks.Select(b => b.XCenter),
                    medianWidth: medW);
            }

            // Order bands left->right and map to column indices
            var sortedBandIdx = Enumerable.Range(0, bands.Count)
                .OrderBy(i => bands[i].Center())
                .ToList();

            // Band indices follow build order, so this remaps them to left-to-right column
            // numbers.
            var bandToCol = new Dictionary<int, int>();
            for (int col = 0; col < sortedBandIdx.Count; col++)
                bandToCol[sortedBandIdx[col]] = col;

            // Assign blocks -> rows -> columns using bands (+ nearest fallback)
            int maxRow = 0;
            int maxCol = 0;
            int rowIndex = 0;

            foreach (var row in rows)
            {
                // Skipped rows do not advance rowIndex, so output row numbers stay contiguous.
                if (row.Count == 0) continue;

                // Collect per-column text for this row so blank columns are naturally absent,
                // and multi-block cells get merged.
                var colToTokens = new Dictionary<int, List<string>>();

                foreach (var b in row)
                {
                    int bestBand = FindBestBand(bands, b, minOverlapRatio);
                    if (bestBand == -1)
                        bestBand = NearestBandByCenter(bands, b);

                    // Only reachable when there are no bands at all; the block is then dropped.
                    if (bestBand == -1) continue;

                    int col = bandToCol[bestBand];

                    if (!colToTokens.TryGetValue(col, out var tokens))
                    {
                        tokens = new List<string>();
                        colToTokens[col] = tokens;
                    }

                    // Don't introduce spurious empty strings; geometry already marks blanks.
                    if (!string.IsNullOrEmpty(b.Text))
                        tokens.Add(b.Text);
                }

                // Write cells for this row
                foreach (var kv in colToTokens)
                {
                    int col = kv.Key;
                    string cellText = string.Join(" ", kv.Value).Trim();
                    result[(rowIndex, col)] = cellText;
                    maxCol = Math.Max(maxCol, col + 1);
                }

                rowIndex++;
            }

            // Counts only the rows written, which can be fewer than the clustered rows.
            maxRow = rowIndex;

            // Minimal sanity: require at least 2 rows and 2 cols to treat as "table".
            if (maxRow < 2 || maxCol < 2)
                return new Dictionary<(int, int), string>();

            // Anything smaller than 2x2 returns an empty map, so callers cannot tell "no table"
            // from "no input".
            return result;
        }

        // ---------------------------
        // Band building + assignment
        // ---------------------------

        // Build CONTIGUOUS column bands across the whole row extent.
        private static List<Band> BuildColumnBands(List<Block> dataRow, double gapTol)
        {
            // Merging walks left to right and compares only against the current band, so the
            // blocks must be sorted by XLeft first.
            var ordered = dataRow.OrderBy(b => b.XLeft).ToList();
            var bands = new List<Band>();
            if (ordered.Count == 0) return bands;

            var cur = new Band { XLeft = ordered[0].XLeft, XRight = ordered[0].XRight };

            for (int i = 1; i < ordered.Count; i++)
            {
                var b = ordered[i];
                double overlap = OverlapWidth(cur.XLeft, cur.XRight, b.XLeft, b.XRight);
                // Negative gap means overlap; a gap of exactly gapTol still merges, e.g. with
                // gapTol 3, 10..20 and 23..30 become one band 10..30.
                double gap = b.XLeft - cur.XRight;

                // Policy: overlap merges, or gaps <= gapTol merges.
                if (overlap > 0 || gap <= gapTol)
                {
                    cur.XLeft = Math.Min(cur.XLeft, b.XLeft);
                    cur.XRight = Math.Max(cur.XRight, b.XRight);
                }
                else
                {
                    bands.Add(cur);
                    cur = new Band { XLeft = b.XLeft, XRight = b.XRight };
                }
            }

            bands.Add(cur);

            // Defensive normalization (cheap insurance)
            for (int i = 0; i < bands.Count; i++)
            {
                // Blocks always have positive width, so bands built from them are never reversed;
                // this swap only guards direct callers.
                if (bands[i].XRight < bands[i].XLeft)
                {
                    var tmp = bands[i].XRight;
                    bands[i].XRight = bands[i].XLeft;
                    bands[i].XLeft = tmp;
                }
            }

            return bands;
        }

        // Fallback: build bands from centers (used if data row has no reliable X extent)
        // Uses medianWidth to set a minimum band width so we don't end up with zero-width bands.
        private static List<Band> BuildBandsFromCenters(IEnumerable<double> centers, double medianWidth)
        {
            var cs = centers.OrderBy(x => x).ToList();
            var bands = new List<Band>();
            if (cs.Count == 0) return bands;

            // Each center gets a band at least 2 units wide, so a median width of 0 still gives
            // non-degenerate bands.
            double halfW = Math.Max(1.0, medianWidth / 2.0);
            foreach (var x in cs)
                bands.Add(new Band { XLeft = x - halfW, XRight = x + halfW });

            // merge overlaps to keep bands stable
            bands = MergeBands(bands);
            return bands;
        }

        private static List<Band> MergeBands(List<Band> bands)
        {
            if (bands.Count <= 1) return bands;
            var ordered = bands.OrderBy(b => b.XLeft).ToList();
            var outBands = new List<Band>();
            var cur = new Band { XLeft = ordered[0].XLeft, XRight = ordered[0].XRight };

            for (int i = 1; i < ordered.Count; i++)
            {
                var b = ordered[i];
                double overlap = OverlapWidth(cur.XLeft, cur.XRight, b.XLeft, b.XRight);
                double gap = b.XLeft - cur.XRight;
                // Bands up to 1 unit apart are joined, unlike the gapTol rule used for seed-row
                // bands.
                if (overlap > 0 || gap <= 1.0)
                {
                    cur.XLeft = Math.Min(cur.XLeft, b.XLeft);
                    cur.XRight = Math.Max(cur.XRight, b.XRight);
                }
                else
                {
                    outBands.Add(cur);
                    cur = new Band { XLeft = b.XLeft, XRight = b.XRight };
                }
            }

            outBands.Add(cur);
            return outBands;
        }

        // Find band with maximum overlap, requiring overlap ratio >= minOverlapRatio.
        // Tie-break: highest overlap, then closest center.
        private static int FindBestBand(List<Band> bands, Block b, double minOverlapRatio)
        {
            int best = -1;
            double bestScore = double.MinValue;

            // Always positive for blocks that pass the width filter, so the zero-ratio branch does
            // not occur in practice.
            double bw = b.XRight - b.XLeft;

            for (int i = 0; i < bands.Count; i++)
            {
                var band = bands[i];
                double overlap = OverlapWidth(band.XLeft, band.XRight, b.XLeft, b.XRight);
                if (overlap <= 0) continue;

                double ratio = bw > 0 ? overlap / bw : 0;
                if (ratio < minOverlapRatio) continue;

                double dist = Math.Abs(b.XCenter - band.Center());
                // Score: primarily overlap, then closer center breaks ties
                double score = overlap - (0.001 * dist);

                if (score > bestScore)
                {
                    bestScore = score;
                    best = i;
                }
            }

            return best;
        }

        private static int NearestBandByCenter(List<Band> bands, Block b)
        {
            int best = -1;
            double bestDist = double.MaxValue;

            for (int i = 0; i < bands.Count; i++)
            {
                double d = Math.Abs(b.XCenter - bands[i].Center());
                // Strict less-than keeps the lowest index on an exact tie.
                if (d < bestDist)
                {
                    bestDist = d;
                    best = i;
                }
            }

            return best;
        }

        private static double OverlapWidth(double aLeft, double aRight, double bLeft, double bRight)
        {
            double left = Math.Max(aLeft, bLeft);
            double right = Math.Min(aRight, bRight);
            double w = right - left;
            return w > 0 ? w : 0;
        }

        // Simple clustering by proximity to the first item of the current group
        private static List<List<T>> GroupByTolerance<T>(
            IEnumerable<T> items,
            Func<T, double> keySelector,
            double tol)
        {
            var list = items.ToList();
            var groups = new List<List<T>>();
            if (list.Count == 0) return groups;

            var current = new List<T> { list[0] };
            // The anchor is the first key of each group, not the previous item, so a slow drift of
            // centers cannot chain rows together indefinitely.
            double last = keySelector(list[0]);

            for (int i = 1; i < list.Count; i++)
            {
                var item = list[i];
                double curKey = keySelector(item);

                if (Math.Abs(curKey - last) <= tol)
                {
                    current.Add(item);
                }
                else
                {
                    groups.Add(current);
                    current = new List<T> { item };
                    last = curKey;
                }
            }

            groups.Add(current);
            return groups;
        }

        private static double Median(IEnumerable<double> seq)
        {
            var arr = seq.OrderBy(x => x).ToArray();
            // An empty sequence yields 0; tolerances then fall back to their 2.0 floors.
            if (arr.Length == 0) return 0;
            int mid = arr.Length / 2;
            if (arr.Length % 2 == 1) return arr[mid];
            return (arr[mid - 1] + arr[mid]) / 2.0;
        }
    }
}
