/*
 * Year node at the top of the date tree, named by the year number, collapsed by default and
 * searching that whole year.
 */
using System;
using Library.WindowsSearch;
using SnagitCommonDotNet.Trackerbird;

namespace Library.UI
{
	public class YearItemViewModel : CategoryItemViewModel
	{
		public YearItemViewModel(int year)
		{
			_year = year;
			Name = $"{_year}";
			IsExpanded = false; // collapse these by default
		}

		public override bool IsGroup => true;

		/// <summary>
		/// Year 2014 gives "Date:2014", the prefix shared by its month and day IDs.
		/// </summary>
		public override string ID => $"Date:{_year}";
		public override ISearchCriteria SearchCriteria => new DateSearchCriteria(_year);

		/// <summary>
		/// The comparison is reversed, so newer years come first: for this 2014 and other 2015 the
		/// result is 1, placing 2015 before 2014.
		/// </summary>
		public override int CompareTo(object other)
		{
			if(other is YearItemViewModel yearItem)
			{
				// sort right-to-left as opposed to Days and Months which sort left-to-right
				return yearItem._year.CompareTo(_year);
			}

			return base.CompareTo(other);
		}

		public override TrackerEvent TrackerEventID => TrackerEvent.LibraryFilterYear;

		private int _year;
	}
}
