/*
 * Month node in the date tree, named from the current culture's month names and collapsed by
 * default, searching one month of one year.
 */
using System;
using System.Globalization;
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public class MonthItemViewModel : CategoryItemViewModel
	{
		public MonthItemViewModel(int year, int month)
		{
			_year = year;
			_month = month;
			// GetMonthName takes the month number 1 to 13; the name follows the current culture,
			// so 12 gives "December" in English.
			Name = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(_month) ?? "";
			IsExpanded = false; // collapse these by default
		}

		public override bool IsGroup => true;

		/// <summary>
		/// Year and month are joined unpadded, e.g. year 2014, month 3 gives "Date:2014:3".
		/// </summary>
		public override string ID => $"Date:{_year}:{_month}";
		public override ISearchCriteria SearchCriteria => new DateSearchCriteria(_year, month: _month);

		/// <summary>
		/// Swapped operands give descending order, so December (12) sorts before November (11);
		/// other node types fall back to 0.
		/// </summary>
		public override int CompareTo(object other)
		{
			if(other is MonthItemViewModel monthItem)
			{
				// srot left-to-right [2014, December], [2014, November], etc.
				// as opposed to Years which sort right-to-left
				return monthItem._month.CompareTo(_month);
			}

			return base.CompareTo(other);
		}

		public override TrackerEvent TrackerEventID => TrackerEvent.LibraryFilterMonth;

		private int _year;
		private int _month;
	}
}
