/*
 * Formats a date as the abbreviated month and day followed by the full weekday name, using a
 * culture's month-day pattern.
 */
using System;
using System.Globalization;

namespace Library
{
    static class DateTimeExtensionMethod
    {
        /// <summary>
        /// Create Month Day, Dayname date string
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        public static string ToAbbreviatedLongDate(this DateTime dateTime)
        {
            return ToAbbreviatedLongDate(dateTime, CultureInfo.CurrentCulture);
        }

        public static string ToAbbreviatedLongDate(this DateTime dateTime, IFormatProvider formatProvider)
        {
            try
            {
                // A month-day pattern of "MMMM d" becomes "MMM d, dddd"; a pattern without "MMMM"
                // keeps its month form.
                var format = DateTimeFormatInfo.GetInstance(formatProvider).MonthDayPattern.Replace("MMMM", "MMM") + ", dddd";
                return dateTime.ToString(format, formatProvider);
            }
            catch (Exception)
            {
                // Any formatting failure falls back to the bare day of the month.
                return string.Format("{0}", dateTime.Day);
            }
        }
    }
}
