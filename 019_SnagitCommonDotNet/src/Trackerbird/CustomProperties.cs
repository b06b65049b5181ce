using System.Text.RegularExpressions;

namespace SnagitCommonDotNet.Trackerbird
{
    public static class CustomProperties
    {
        /// <summary>
        /// Returns the first run of digits as an int, so "prop12x34" gives 12; null when there is
        /// no digit run or it overflows int.
        /// </summary>
        public static int? GetFromString(string customPropertyId)
        {
            //match the first occurance of one or more digits.
            if (!int.TryParse(Regex.Match(customPropertyId, @"\d+").Value, out var ans))
            {
                return null;
            }

            return ans;
        }
    }
}
