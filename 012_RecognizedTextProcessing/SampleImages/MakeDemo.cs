// Writes Demo.tif, the sample image that the form recognizes: three lines of black text on white,
// the last two words from no dictionary, as a bilevel PackBits TIFF at 300 dpi.
// Run in this folder: mcs -r:System.Drawing MakeDemo.cs && mono MakeDemo.exe
using System.Collections.Generic;
using System.Drawing;
using System.IO;

static class MakeDemo
{
    static readonly string[] Lines = { "Recognized text processing", "The quick brown fox jumps over the lazy dog", "Zqxvw Jkrmtb" };
    const int Width = 2400, Height = 600;

    static void Main()
    {
        var bitmap = new Bitmap(Width, Height);
        using (var graphics = Graphics.FromImage(bitmap))
        using (var font = new Font("DejaVu Sans", 28))
        {
            graphics.Clear(Color.White);
            for (int i = 0; i < Lines.Length; i++)
                graphics.DrawString(Lines[i], font, Brushes.Black, 100, 80 + i * 150);
        }

        // One strip, each row packed on its own; a set bit is black (WhiteIsZero).
        var strip = new List<byte>();
        var row = new byte[Width / 8];
        for (int y = 0; y < Height; y++)
        {
            System.Array.Clear(row, 0, row.Length);
            for (int x = 0; x < Width; x++)
                if (bitmap.GetPixel(x, y).GetBrightness() < 0.5f)
                    row[x / 8] |= (byte) (0x80 >> (x % 8));
            for (int i = 0; i < row.Length; )
            {
                int run = 1;
                while (i + run < row.Length && run < 128 && row[i + run] == row[i]) run++;
                if (run > 1) { strip.Add((byte) (1 - run)); strip.Add(row[i]); i += run; continue; }
                int start = i;
                while (i < row.Length && i - start < 128 && (i + 1 >= row.Length || row[i + 1] != row[i])) i++;
                if (i == start) i++;
                strip.Add((byte) (i - start - 1));
                for (int k = start; k < i; k++) strip.Add(row[k]);
            }
        }

        const int entries = 12, rationals = 8 + 2 + entries * 12 + 4, data = rationals + 16;
        using (var w = new BinaryWriter(File.Create("Demo.tif")))
        {
            w.Write(new byte[] { (byte) 'I', (byte) 'I', 42, 0 }); w.Write(8);
            w.Write((short) entries);
            int[,] fields = { { 256, 4, Width }, { 257, 4, Height }, { 258, 3, 1 }, { 259, 3, 32773 }, { 262, 3, 0 },
                { 273, 4, data }, { 277, 3, 1 }, { 278, 4, Height }, { 279, 4, strip.Count },
                { 282, 5, rationals }, { 283, 5, rationals + 8 }, { 296, 3, 2 } };
            for (int i = 0; i < entries; i++)
            {
                w.Write((short) fields[i, 0]); w.Write((short) fields[i, 1]); w.Write(1); w.Write(fields[i, 2]);
            }
            w.Write(0);
            w.Write(300); w.Write(1); w.Write(300); w.Write(1);
            w.Write(strip.ToArray());
        }
    }
}
