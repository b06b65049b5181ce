/*
 * Holds one file record for the library view: path, timestamps as file times, size, dimensions and
 * video duration, plus a collection type that also carries a separate list of these records.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics.CodeAnalysis;
using System.Collections.ObjectModel;
using WPFCommonViewModel.ViewModel;

#region namespace Library.UI
namespace Library.UI
{
	public class LibraryItemInterop : ViewModelBase
	{
		public string FilePath { get; protected set; }
		public long DateCreated { get; protected set; }
		public long DateModified { get; protected set; }
		public long Size { get; protected set; }
		public int Width { get; protected set; }
		public int Height { get; protected set; }
		public long VideoDuration { get; protected set; }
	}

	public static class DateTimeExtensionMethods
	{
		/// <summary>
		/// ToFileTimeUtc throws for dates before the file-time epoch of 1601 UTC, so
		/// DateTime.MinValue comes back as 0 rather than an exception.
		/// </summary>
		public static long ToFileTimeSafe(this DateTime t)
		{
			try
			{
				return t.ToFileTimeUtc();
			}
			catch(Exception) {  }

			// return as zero if date format exception
			return 0;
		}
	}

	[ExcludeFromCodeCoverage]
	public class LibraryItemViewModel : LibraryItemInterop
	{
		public LibraryItemViewModel(string path, DateTime dateCreated, DateTime dateModified, long size, long videoDuration, int width, int height)
		{
			FilePath = path;
			// The long properties hold file times while the raw DateTime values are kept privately
			// for ToString.
			DateCreated = dateCreated.ToFileTimeSafe();
			DateModified = dateModified.ToFileTimeSafe();
			_dateCreated = dateCreated;
			_dateModified = dateModified;
			Size = size;
			VideoDuration = videoDuration;
			Width = width;
			Height = height;
		}

		public override string ToString()
		{
			return "Path: " + Path.GetFileName(FilePath) + " Created: " + _dateCreated.ToString() +
				" Modified: " + _dateModified.ToString() + " ";
		}

		DateTime _dateCreated;
		DateTime _dateModified;
	}

	[ExcludeFromCodeCoverage]
	public class LibraryItemViewModelCollection : ObservableCollection<LibraryItemViewModel>
	{
		/// <summary>
		/// This list is separate from the collection's own items; adding or removing collection
		/// items does not change it.
		/// </summary>
		public List<LibraryItemInterop> InteropList = new List<LibraryItemInterop>();
	}
}
#endregion
