/*
 * Builds and caches the list of font families the application can render, keeps a short recently
 * used list stored as JSON, and creates WPF FontFamily objects for installed or custom-folder
 * fonts. Both lists live in static fields shared by all instances. The font list is built on the
 * first read of AvailableFontFamilies and rebuilt after UpdateFontFamilies clears it. The recent
 * list is filtered against the font list when loaded, and SaveRecentFonts needs it loaded first.
 */
using System;
using System.Collections.Generic;
using System.Drawing.Text;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using Newtonsoft.Json;
using SnagitCommonDotNet.Controls;
using ObsaDex.DependencyInjection;

namespace SnagitCommonDotNet.Utilities
{
	public sealed class FontUtils : IFontUtils
	{
		private static ObservableMruList<string> _recentFontFamilies;

		private static List<string> _fontFamilies;

		public static FontFamily MainAppFontFamily { get; } = new FontFamily(new Uri("pack://application:,,,/"), "SnagitCommonDotNet;component/Fonts/#Proxima Nova Lt");

		public static FontFamily AlternateAppFontFamily { get; } = new FontFamily(new Uri("pack://application:,,,/"), "SnagitCommonDotNet;component/Fonts/#Proxima Nova Rg");

		private static string RecentFontsPath => Path.Combine(Dependency.DependencyContainer.Resolve<ISnagitPaths>().UserSettingsDirectory, "RecentFonts.json");

		public ObservableMruList<string> RecentFontFamilies
		{
			get
			{
				if (_recentFontFamilies == null)
				{
					LoadRecentFonts();
				}
				return _recentFontFamilies;
			}
		}

		public void LoadRecentFonts()
		{
			List<string> list = null;
			try
			{
				// A missing, unreadable or malformed file leaves the list empty instead of
				// failing.
				list = JsonConvert.DeserializeObject<List<string>>(File.ReadAllText(RecentFontsPath));
			}
			catch (Exception)
			{
			}
			if (list == null)
			{
				list = new List<string>();
			}
			// Intersect drops saved names that are no longer available, along with any duplicates,
			// and keeps the saved order.
			List<string> items = list.Intersect(AvailableFontFamilies).ToList();
			_recentFontFamilies = new ObservableMruList<string>(items, 5, null);
		}

		public static void SaveRecentFonts()
		{
			List<string> recentFonts = _recentFontFamilies.ToList();
			try
			{
				string json = JsonConvert.SerializeObject(recentFonts);
				// The file may be hidden, and writing to a hidden file fails, so the attribute is
				// lifted for the write.
				using (new FileUnhiderRehider(RecentFontsPath))
				{
					File.WriteAllText(RecentFontsPath, json);
				}
			}
			catch (Exception)
			{
			}
		}

		public static event EventHandler AvailableFontFamiliesChanged;

		public void UpdateFontFamilies()
		{
			_fontFamilies = null;
			FontUtils.AvailableFontFamiliesChanged?.Invoke(null, EventArgs.Empty);
		}

		public IReadOnlyCollection<string> AvailableFontFamilies
		{
			get
			{
				if (_fontFamilies == null)
				{
					List<string> systemFonts;
					using (InstalledFontCollection installedFontCollection = new InstalledFontCollection())
					{
						systemFonts = installedFontCollection?.Families.Select((global::System.Drawing.FontFamily family) => family.Name).ToList();
					}
					PrivateFontCollection privateFontCollection = new PrivateFontCollection();
					// Fonts in the custom fonts folder and all its subfolders are added to the
					// installed families.
					IEnumerable<string> files = Dependency.DependencyContainer.Resolve<Utilities.Wrappers.IDirectory>().GetFiles(Dependency.DependencyContainer.Resolve<ISnagitPaths>().CustomFontsDirectory, "*", SearchOption.AllDirectories);
					foreach (string filename in files)
					{
						privateFontCollection.AddFontFile(filename);
					}
					systemFonts.AddRange(privateFontCollection.Families.Select((global::System.Drawing.FontFamily family) => family.Name));
					privateFontCollection.Dispose();
					// Sorting before Distinct keeps the result alphabetical with one entry per
					// name, even when a custom font shares a name with an installed one.
					systemFonts.Sort();
					string path = Path.Combine(Dependency.DependencyContainer.Resolve<ISnagitPaths>().UserSettingsDirectory, "CanGenerateFontCache.json");
					Dictionary<string, bool> canGenerateFontDictionary = null;
					try
					{
						string serializedString = File.ReadAllText(path);
						canGenerateFontDictionary = JsonConvert.DeserializeObject<Dictionary<string, bool>>(serializedString);
					}
					catch
					{
					}
					if (canGenerateFontDictionary == null)
					{
						canGenerateFontDictionary = new Dictionary<string, bool>();
					}
					_fontFamilies = (from fontFamily in systemFonts.Distinct()
						where !string.IsNullOrEmpty(fontFamily)
						where (!canGenerateFontDictionary.TryGetValue(fontFamily, out var value)) ? (canGenerateFontDictionary[fontFamily] = CanGenerateFont(fontFamily)) : value
						select fontFamily).ToList();
					try
					{
						// The updated cache is written back so later builds skip the test for
						// known names; a failed write is ignored.
						File.WriteAllText(path, JsonConvert.SerializeObject(canGenerateFontDictionary));
					}
					catch
					{
					}
				}
				return _fontFamilies.AsReadOnly();
			}
		}

		public FontFamily CreateFontFamily(string fontFamily)
		{
			if (string.IsNullOrWhiteSpace(fontFamily))
			{
				return new FontFamily();
			}
			if (IsFontInstalled(fontFamily))
			{
				return new FontFamily(fontFamily);
			}
			// A custom font is addressed by a file URI into the custom fonts folder plus a #name
			// fragment, so a name X becomes <folder URI>/X/#X.
			return new FontFamily(new Uri(Path.Combine(Dependency.DependencyContainer.Resolve<ISnagitPaths>().CustomFontsDirectory, fontFamily)).AbsoluteUri + "/#" + fontFamily);
		}

		public bool CanGenerateFont(string fontFamily)
		{
			try
			{
				// A family with no typeface, no glyph typeface, or any error while loading counts
				// as not renderable.
				if (GetFirstGlyphTypeface(CreateFontFamily(fontFamily)) == null)
				{
					return false;
				}
			}
			catch
			{
				return false;
			}
			return true;
		}

		public bool IsSymbolFont(FontFamily fontFamily)
		{
			GlyphTypeface firstGlyphTypeface = GetFirstGlyphTypeface(fontFamily);
			if (firstGlyphTypeface != null)
			{
				return firstGlyphTypeface.Symbol;
			}
			return false;
		}

		private static GlyphTypeface GetFirstGlyphTypeface(FontFamily fontFamily)
		{
			ICollection<Typeface> typefaces = fontFamily?.GetTypefaces();
			if (typefaces == null || typefaces.Count == 0)
			{
				return null;
			}
			GlyphTypeface glyphTypeface = null;
			// Only the first typeface is checked; glyphTypeface stays null when that typeface has
			// none.
			typefaces.FirstOrDefault()?.TryGetGlyphTypeface(out glyphTypeface);
			return glyphTypeface;
		}

		public static void SetDefaultApplicationFont()
		{
			// Default metadata can be overridden only once per type in a process; a second call
			// throws.
			TextElement.FontFamilyProperty.OverrideMetadata(typeof(TextElement), new FrameworkPropertyMetadata(MainAppFontFamily));
			TextBlock.FontFamilyProperty.OverrideMetadata(typeof(TextBlock), new FrameworkPropertyMetadata(MainAppFontFamily));
		}

		public bool IsFontInstalled(string fontName)
		{
			global::System.Drawing.FontStyle[] values = (global::System.Drawing.FontStyle[])Enum.GetValues(typeof(global::System.Drawing.FontStyle));
			foreach (global::System.Drawing.FontStyle style in values)
			{
				try
				{
					// GDI+ substitutes another family for an unknown name, so the font counts as
					// installed only when its Name matches. Each style is tried because a family
					// that lacks a style throws for that style.
					using (global::System.Drawing.Font font = new global::System.Drawing.Font(fontName, 8f, style))
					{
						if (string.Compare(fontName, font.Name, StringComparison.InvariantCultureIgnoreCase) == 0)
						{
							return true;
						}
					}
				}
				catch
				{
				}
			}
			return false;
		}
	}
}
