/*
 * Day node in the date tree, labelled with a formatted date and searching that exact year, month
 * and day.
 */
using System;
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public class DayItemViewModel : CategoryItemViewModel
	{
		public DayItemViewModel(int year, int month, int day)
		{
			_year = year;
			_month = month;
			_day = day;

			// The plain day number is the fallback label when the date is invalid, e.g. (2014, 2,
			// 30) makes the DateTime constructor throw and the name stays "30".
			string dayString = $"{_day}";
			try
			{
				dayString = new DateTime(_year, _month, _day).ToAbbreviatedLongDate() ?? "";
			}
			catch(Exception) {  }
			Name = dayString;
		}

		public override string ID => $"Date:{_year}:{_month}:{_day}";
		public override ISearchCriteria SearchCriteria => new DateSearchCriteria(_year, _month, _day);

		/// <summary>
		/// The operands are swapped, so days sort descending: for this 11 and other 12 the result
		/// is 1, placing 12 before 11.
		/// </summary>
		public override int CompareTo(object other)
		{
			if(other is DayItemViewModel dayItem)
			{
				// sort left-to-right "2014 1 12", "2014 1 11", etc. 
				// as opposed to Months and Years which sort right-to-left
				return dayItem._day.CompareTo(_day);
			}

			return base.CompareTo(other);
		}

		public override TrackerEvent TrackerEventID => TrackerEvent.LibraryFilterDay;

		private int _year;
		private int _month;
		private int _day;
	}
}
