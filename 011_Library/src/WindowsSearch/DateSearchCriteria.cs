/*
 * Builds a Windows Search SQL condition that matches library media whose date falls in a given
 * year, month or day. The encoded media date is used when present, otherwise the creation date.
 * Each is tested against a half-open range from the start of the period to the start of the next
 * one, and the result is combined with a media-type condition over every FileType.
 */
using System;

namespace Library.WindowsSearch
{
    class DateSearchCriteria : ISearchCriteria
    {
        private int? _month;
        private int? _day;
        private int _year;
        private MediaTypeSearchCriteria _allMediaSearchCriteria;

        public DateSearchCriteria(int year, int? month = null, int? day = null)
        {
            _year = year;
            _month = month;
            _day = day;
            _allMediaSearchCriteria = new MediaTypeSearchCriteria(FileType.All);
        }

        public string GetWhereSql()
        {
            string whereDateMediaString = "";

            // An invalid value such as month 2 with day 30 makes the constructor throw, which
            // leaves these bounds at MinValue and MaxValue so that every date matches.
            DateTime from = DateTime.MinValue;
            DateTime to = DateTime.MaxValue;
            try
            {
                // A day is only used together with a month; a day given alone yields the whole
                // year.
                if (_month != null && _day != null)
                {
                    from = new DateTime((int)_year, (int)_month, (int)_day, 0, 0, 0, DateTimeKind.Local);
                    to = from.AddDays(1);
                }
                else if (_month != null)
                {
                    from = new DateTime((int)_year, (int)_month, 1, 0, 0, 0, DateTimeKind.Local);
                    to = from.AddMonths(1);
                }
                else
                {
                    from = new DateTime((int)_year, 1, 1, 0, 0, 0, DateTimeKind.Local);
                    to = from.AddYears(1);
                }
            }
            catch (Exception)
            {
                // just show all content
            }

            // DATECREATED is only consulted when DATEENCODED is null, the same precedence
            // LibraryQuery uses when it reads dates.
            whereDateMediaString = "( SYSTEM.MEDIA.DATEENCODED >= " + WindowsSearchSqlHelper.QuoteAndEscapedSqlString(WindowsSearchSqlHelper.ToDateString(from)) + " AND SYSTEM.MEDIA.DATEENCODED < " + WindowsSearchSqlHelper.QuoteAndEscapedSqlString(WindowsSearchSqlHelper.ToDateString(to)) + " ) OR ";
            whereDateMediaString += "( SYSTEM.MEDIA.DATEENCODED IS NULL AND ( SYSTEM.DATECREATED >= " + WindowsSearchSqlHelper.QuoteAndEscapedSqlString(WindowsSearchSqlHelper.ToDateString(from)) + " AND SYSTEM.DATECREATED < " + WindowsSearchSqlHelper.QuoteAndEscapedSqlString(WindowsSearchSqlHelper.ToDateString(to)) + " ))";

            // Restricts the match to the known media types as well; the date alternatives are
            // bracketed so the AND applies to both.
            return "((" + whereDateMediaString + ") AND " + _allMediaSearchCriteria.GetWhereSql() + ")";
        }
    }
}
