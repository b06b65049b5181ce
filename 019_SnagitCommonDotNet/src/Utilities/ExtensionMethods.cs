/*
 * General extension helpers: in-place sorting and pairing of sequences, helpers for showing,
 * activating and styling windows, path separator trimming, collection conversion, and an event
 * raiser that isolates handler failures. Each method stands alone and shares no state with the
 * others.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Shell;
using System.Xml.Serialization;
using ObsaDex.Win32;

namespace SnagitCommonDotNet.Utilities
{
	public static class ExtensionMethods
	{
		public static void Sort<T, TU>(this ObservableCollection<T> collection, Func<T, TU> func)
		{
			// Items are moved to their sorted index in ascending order, so earlier slots are
			// settled first: [c, a, b] becomes [a, c, b] after moving a, then [a, b, c] after
			// moving b.
			global::System.Collections.Generic.List<T> list = collection.OrderBy(func).ToList();
			foreach (T item in list)
			{
				collection.Move(collection.IndexOf(item), list.IndexOf(item));
			}
		}

		public static bool IfAnyGetFirst<T>(this global::System.Collections.Generic.IEnumerable<T> collection, Func<T, bool> predicate, out T firstMatch)
		{
			firstMatch = collection.FirstOrDefault(predicate);
			// A match equal to default(T), such as null or 0, is reported as no match.
			return !global::System.Collections.Generic.EqualityComparer<T>.Default.Equals(firstMatch, default(T));
		}

		public static global::System.Collections.Generic.IEnumerable<(T, T)> Pairwise<T>(this global::System.Collections.Generic.IEnumerable<T> collection)
		{
			// Yields each item with its successor: [1, 2, 3] gives (1, 2) and (2, 3), and fewer
			// than two items give nothing. The source is enumerated twice.
			return global::System.Linq.Enumerable.Zip(collection, global::System.Linq.Enumerable.Skip(collection, 1), (a, b) => (a, b));
		}

		public static void RestoreAndActivate(this Window window)
		{
			if (window.WindowState == WindowState.Minimized)
			{
				window.WindowState = WindowState.Normal;
			}
			window.Activate();
		}

		public static bool? ShowDialog(this Window window, IntPtr owner)
		{
			new WindowInteropHelper(window).Owner = owner;
			return window.ShowDialog();
		}

		public static bool? ShowDialog(this Window window, Window owner)
		{
			window.Owner = owner;
			return window.ShowDialog();
		}

		public static void Show(this Window window, IntPtr owner)
		{
			new WindowInteropHelper(window).Owner = owner;
			window.Show();
		}

		public static void Show(this Window window, Window owner)
		{
			window.Owner = owner;
			window.Show();
		}

		public static bool IsModal(this Window window)
		{
			try
			{
				// Reads WPF's private dialog flag by reflection; a missing field or any error
				// gives false.
				object value = typeof(Window).GetField("_showingAsDialog", BindingFlags.Instance | BindingFlags.NonPublic)?.GetValue(window);
				return value is bool showingAsDialog && showingAsDialog;
			}
			catch
			{
				return false;
			}
		}

		public static void DisableMaximize(this Window window)
		{
			if (window == null)
			{
				return;
			}
			IntPtr hWnd = new WindowInteropHelper(window).Handle;
			int style = User32.GetWindowLong(hWnd, WindowLongIndex.GWL_STYLE);
			// -65537 is ~0x10000, so only the WS_MAXIMIZEBOX style bit is cleared.
			style &= -65537;
			User32.SetWindowLong(hWnd, WindowLongIndex.GWL_STYLE, style);
			WindowChrome windowChrome = WindowChrome.GetWindowChrome(window);
			if (windowChrome != null)
			{
				// Removing and re-applying the same chrome makes it reattach to the window after
				// the style change.
				WindowChrome.SetWindowChrome(window, null);
				WindowChrome.SetWindowChrome(window, windowChrome);
			}
		}

		public static string TrimBackslash(this string str)
		{
			if (!string.IsNullOrEmpty(str))
			{
				// Removes every trailing separator of either kind, so a path ending in two
				// backslashes loses both.
				return str.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
			}
			return str;
		}

		public static string AddBackslash(this string str)
		{
			// The result always ends with exactly one separator; a null or empty string yields the
			// separator alone.
			return str.TrimBackslash() + Path.DirectorySeparatorChar.ToString();
		}

		public static global::System.Collections.Generic.Dictionary<string, string> ToDictionary(this global::System.Collections.Specialized.NameValueCollection col)
		{
			global::System.Collections.Generic.Dictionary<string, string> dictionary = new global::System.Collections.Generic.Dictionary<string, string>();
			foreach (string key in col.AllKeys)
			{
				// A key with several values maps to their comma-joined string.
				dictionary.Add(key, col[key]);
			}
			return dictionary;
		}

		public static void SafeRaise<T>(this EventHandler<T> handler, object sender, EventArgs args)
		{
			lock (sender ?? new object())
			{
				if (handler == null)
				{
					return;
				}
				// Each handler runs separately and its exceptions are swallowed, so one failing
				// handler does not stop the rest.
				foreach (global::System.Delegate @delegate in handler.GetInvocationList())
				{
					try
					{
						@delegate?.DynamicInvoke(sender, args);
					}
					catch
					{
					}
				}
			}
		}
	}
}
