/*
 * Holds an inclusive index range: Contains accepts both ends, so (2, 4) holds 2, 3 and 4, and a
 * reversed range holds nothing.
 */
namespace SnagitCommonDotNet.Controls
{
    public struct ItemRange
    {
        public int StartIndex { get; }
        public int EndIndex { get; }

        public ItemRange(int startIndex, int endIndex)
        {
            StartIndex = startIndex;
            EndIndex = endIndex;
        }

        public bool Contains(int itemIndex)
        {
            return itemIndex >= StartIndex && itemIndex <= EndIndex;
        }
    }
}
